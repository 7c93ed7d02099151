/*
 * Extends IEditionContext with a callback for a saved nomenclature element.
 */
namespace Forms.Module.Contracts
{
    public interface IEditionContextV2 : IEditionContext
    {
        void OnNomenclatureElementSaved();
    }
}
