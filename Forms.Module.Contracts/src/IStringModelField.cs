/*
 * String field with a Mandatory flag and int MinLength and MaxLength bounds.
 */
namespace Forms.Module.Contracts
{
    public interface IStringModelField : IModelField
    {
        bool Mandatory { get; }
        int MinLength { get; }
        int MaxLength { get; }
    }
}
