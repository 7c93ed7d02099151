/*
 * Reports SemanticIndexed; it stands alone and does not extend IModelField.
 */
namespace Forms.Module.Contracts
{
    public interface ISemanticModelField
    {
        bool SemanticIndexed { get; }
    }
}
