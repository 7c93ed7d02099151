
namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Service de Dématérialisation
    /// </summary>
    public interface IBelvotixService : IService
    {
        /// <summary>
        /// Retourne les documents en fonction des paramètres de recherche de métadonnées
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        /// <remarks>FR343795</remarks>
        /// <remarks>FR343796</remarks>
        /// <remarks>FR343878</remarks>
        /// <remarks>FR343898</remarks>
        /// <remarks>FR343899</remarks>
        /// <remarks>FR344296</remarks>
        BelvotixDocument[] GetDocuments(BelvotixQuery query);
    }
}
