/*
 * None (0) is the default value. The two values are distinct options, not combinable flags.
 */
namespace Forms.Module.Contracts.Services.PieceJointe
{
    public enum PieceJointeLoadOptions
    {
        None = 0,
        Content = 1,
    }
}
