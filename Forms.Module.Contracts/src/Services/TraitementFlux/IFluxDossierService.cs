
namespace Forms.Module.Contracts.Services.TraitementFlux
{
    /// <summary>
    /// Two overloads share a name. The shorter one omits fichierOK and fichierOKSansExtension, and
    /// data holds ZIP-compressed files.
    /// </summary>
    public interface IFluxDossierService : IService
    {
        /// <summary>
        /// Création d'une tâche de traitement pour le flux Dossier
        /// </summary>
        /// <param name="intervenantId">Identifiant de l'intervenant créateur de la demande</param>
        /// <param name="data">Le tableau de byte correspondants aux fichiers compressés défini sous le format ZIP</param>
        /// <param name="parametrageFluxDossier">Le paramétrage de la demande de traitement de flux FTP</param>
        /// <param name="fichierOK">Spécifier si on souhaite ajouter les fichiers non reconnus par le SI en fichier pj</param>
        /// <param name="fichierOKSansExtension">Spécifier si on souhaite ajouter les fichiers sans extension reconnue par le SI en fichier pj</param>
        void CreerDemandeTraitementFluxDossier(int intervenantId, byte[] data, ParametrageFluxDossier parametrageFluxDossier, bool fichierOK, bool fichierOKSansExtension);

        /// <summary>
        /// Création d'une tâche de traitement pour le flux Dossier
        /// </summary>
        /// <param name="intervenantId">Identifiant de l'intervenant créateur de la demande</param>
        /// <param name="data">Le tableau de byte correspondants aux fichiers compressés défini sous le format ZIP</param>
        /// <param name="parametrageFluxDossier">Le paramétrage de la demande de traitement de flux FTP</param>
        void CreerDemandeTraitementFluxDossier(int intervenantId, byte[] data, ParametrageFluxDossier parametrageFluxDossier);
    }
}
