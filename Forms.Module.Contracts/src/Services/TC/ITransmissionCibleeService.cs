namespace Forms.Module.Contracts.Services.TC
{
    /// <summary>
    /// CreateOrUpdateMacroCible also takes a nullable dominhoFicheId that its summary does not
    /// list. CreateOrUpdateCible takes the data, actions and results as separate strings.
    /// </summary>
    public interface ITransmissionCibleeService : IService
    {
        /// <summary>
        /// Méthode permettant de créer ou mettre à jour une macro-cible
        /// </summary>
        /// <param name="intervenantId">Identifiant du professionnel</param>
        /// <param name="patientId">Identifiant du patient</param>
        /// <param name="venueId">Identifiant de la venue</param>
        /// <param name="catLibelle">Libellé de la catégorie associé à la macro-cible</param>
        /// <param name="enonce">Énoncé de la macro-cible, fusion de la donnée + action + résultat</param>
        void CreateOrUpdateMacroCible(int intervenantId, int patientId, int venueId, string catLibelle, string enonce, int? dominhoFicheId);

        /// <summary>
        /// Méthode permettant de créer ou de mettre à jour une cible de type DAR
        /// </summary>
        void CreateOrUpdateCible(int intervenantId, int patientId, int venueId, string catLibelle, string donnees, string actions, string resultats);
    }
}
