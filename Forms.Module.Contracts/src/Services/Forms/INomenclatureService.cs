/*
 * Service contract that returns the title text of a nomenclature item.
 */
namespace Forms.Module.Contracts.Services.Forms
{
    public interface INomenclatureService : IService
    {
        string GetNomenclatureItemTitle();
    }
}
