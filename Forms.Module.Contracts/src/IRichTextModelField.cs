/*
 * Rich text field contract that adds only a Mandatory flag to IModelField.
 */
namespace Forms.Module.Contracts
{
    public interface IRichTextModelField : IModelField
    {
        bool Mandatory { get; }
    }
}
