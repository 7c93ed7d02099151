/*
 * Exposes a GroupName; unlike the typed field contracts, it does not extend IModelField.
 */
namespace Forms.Module.Contracts
{
    public interface IGroupedModelField
    {
        string GroupName { get; }
    }
}
