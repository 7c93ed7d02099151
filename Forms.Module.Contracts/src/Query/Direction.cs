/*
 * Sort direction; Ascending is 0 and therefore the default.
 */
namespace Forms.Module.Contracts.Query
{
    public enum Direction
    {
        Ascending,
        Descending
    }
}
