
namespace Forms.Module.Contracts.Services.TraitementFlux
{
    /// <summary>
    /// data holds ZIP-compressed files, and each call creates one processing task for the FTP flow.
    /// </summary>
    public interface IFluxFTPService : IService
    {
        /// <summary>
        /// Création d'une tâche de traitement pour le flux FTP
        /// </summary>
        /// <param name="intervenantId">Identifiant de l'intervenant créateur de la demande</param>
        /// <param name="data">Le tableau de byte correspondants aux fichiers compressés défini sous le format ZIP</param>
        /// <param name="parametrageFTP">Le paramétrage de la demande de traitement de flux FTP</param>
        void CreerDemandeTraitementFluxFTP(int intervenantId, byte[] data, ParametrageFluxFTP parametrageFTP);
    }
}
