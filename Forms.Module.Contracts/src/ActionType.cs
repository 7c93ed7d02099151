/*
 * Lists the kinds of action passed with data to IEditionContext.SetData.
 */
namespace Forms.Module.Contracts
{
    public enum ActionType
    {
        Default,
        Save,
        Validate,
        Update,
        Creation,
        Open
    }
}
