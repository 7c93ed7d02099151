/*
 * Boolean model field that adds only a Mandatory flag to IModelField.
 */
namespace Forms.Module.Contracts
{
    public interface IBooleanModelField : IModelField
    {
        bool Mandatory { get; }
    }
}
