using Forms.Module.Contracts.Services.Urgences;

namespace Forms.Module.Common.API
{
    /// <summary>
    /// Api du module Urgences
    /// </summary>
    public sealed class UrgencesService : ModuleAPIService
    {
        public UrgencesService(ModuleAPI moduleAPI) : base(moduleAPI) { }

        /// <summary>
        /// Retourner la présence d’un dossier ASUR au sein du dossier patient dans les dernières 24
        /// heures par rapport à la date et l’horaire de la demande du client.
        /// </summary>
        public DossierAsurRecent ExisteDossierAsurRecent(int patientId)
        {
            // The 24-hour window is computed by the urgences service, not here, and this call
            // passes only the patient id.
            return GetService<IUrgencesService>().ExisteDossierAsurRecent(patientId);
        }

        /// <summary>
        /// Retourner les données d’un dossier ASUR.
        /// </summary>
        public DonneesDossierAsur RecupererDonneesDossierAsur(int dossierId)
        {
            // Looks up the record by its dossier id, not by patient, so the id is usually taken
            // from the result of ExisteDossierAsurRecent.
            return GetService<IUrgencesService>().RecupererDonneesDossierAsur(dossierId);
        }
    }
}
