
namespace Forms.Module.Contracts.Services.TraitementFlux
{
    /// <summary>
    /// parametrageEnvoiMail is a ParametrageFluxEnvoiMail object carrying the settings for the mail
    /// request.
    /// </summary>
    public interface IFluxEnvoiMailService : IService
    {
        /// <summary>
        /// Création de la tâche de traitement pour les demandes de mails
        /// </summary>
        /// <param name="intervenantId">Identifiant de l'intervenant créateur de la demande</param>
        /// <param name="parametrageEnvoiMail">Identifiant du document à envoyer en pièce jointe (Attestation d'hébergement ou fiche de consentement)</param>
        void CreerDemandeTraitementFluxEnvoiMail(int intervenantId, ParametrageFluxEnvoiMail parametrageEnvoiMail);
    }
}
