/*
 * Two positions, First and Second, with First as the zero default.
 */
namespace Forms.Module.Contracts
{
    public enum ElementPosition
    {
        First,
        Second
    }
}
