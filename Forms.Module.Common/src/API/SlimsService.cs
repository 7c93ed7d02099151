using Forms.Module.Contracts.Services.Slims;

namespace Forms.Module.Common.API
{
    public sealed class SlimsService : ModuleAPIService
    {
        public SlimsService(ModuleAPI moduleAPI) : base(moduleAPI)
        {
        }

        /// <summary>
        /// Envoi un fichier exterieur Slims vers uneFiliere passé en Parametre.
        /// </summary>
        /// <param name="xml">Le contenu xml à envoyer.</param>
        /// <param name="filiere">Le nom de la filiere destinataire.</param>
        /// <returns>Le résultat de l'envoi.</returns>
        public bool Envoyer(string xml, string filiere = "")
        {
            // Forwards to the session's ISlimsService; GetService returns null when that service
            // is not injected, so this call then throws NullReferenceException.
            return GetService<ISlimsService>().Envoyer(xml, filiere);
        }
    }
}
