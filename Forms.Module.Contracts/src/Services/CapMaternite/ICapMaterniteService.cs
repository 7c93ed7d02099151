using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.CapMaternite
{
    /// <summary>
    /// Contract the maternity forms use to read and write maternity data, case links and RMI/RMQ
    /// alerts. Each member is an operation the forms call, so changing a signature breaks every
    /// form that uses it.
    /// </summary>
    public interface ICapMaterniteService : IService
    {
        #region GET

        /// <summary>
        /// Méthode utilisée par le required GestionAllergieIntolerance pour pré-remplir les congénitales
        /// </summary>
        /// <remarks>FR365848</remarks>
        /// <param name="patientId"></param>
        /// <returns>Dictionnaire des dossiers du patient</returns>
        Dictionary<int, string> GetDicDossierByPatient(int patientId);

        /// <summary>
        /// Méthode utilisée par le required GestionAllergieIntolerance pour pré-remplir les congénitales
        /// </summary>
        /// <remarks>FR365848</remarks>
        /// <param name="dossierId"></param>
        /// <returns>Dictionnaire des fiches d'un dossier</returns>
        Dictionary<int, Guid> GetDicFicheByDossier(int dossierId);

        /// <summary>
        /// Méthode utilisée par le required FicheGrossesse pour récupéré les alertes de la fiche
        /// </summary>
        /// <param name="patientId"></param>
        /// <param name="ficheId"></param>
        /// <returns>Liste des RmiAlerte</returns>
        List<RmiAlerte> GetRmiEtRmq(int patientId, int ficheId);

        /// <summary>
        /// Méthode utilisée par le required RequireSignetExamenPediatriqueSpecifique pour afficher les signets du dossier
        /// </summary>
        /// <remarks>FR262826</remarks>
        /// <param name="utilisateurId"></param>
        /// <param name="patientId"></param>
        /// <param name="dossierId"></param>
        /// <returns>List(FormulaireSelectionIdFicheIdNumEnfant)</returns>
        List<FormulaireSelectionIdFicheIdNumEnfant> GetFichesPourSignetsSpecifiquesExamenPediatrique(int utilisateurId, int patientId, int? dossierId);

        /// <summary>
        /// Méthode utilisée dans le required CapMaternite pour afficher les bonnes valeurs d'IMC, poids DDR, Taille à 3 mois, HTA et Cesarienne 
        /// pour la grossesse en cours, la grossesse précédente et l'accouchement en cours et celle d'avant selon le courseOfTreatment
        /// </summary>
        /// <remarks>FR325648</remarks>
        /// <param name="ficheSourceId"></param>
        /// <param name="formIdFichesCibles"></param>
        /// <returns>Dictionary(Guid, string)</returns>
        Dictionary<Guid, string> GetFichesAssocieesByFicheId(int patientId, int ficheSourceId, List<Guid> formIdFichesCibles);

        /// <summary>
        /// Méthode utilisée dans le required CapMaternite pour afficher les liens maternité dans la grossesse ou l'accouchement
        /// </summary>
        /// <remarks>FR330021</remarks>
        /// <param name="dossierId"></param>
        /// <returns>Guid?</returns>
        Guid? GetMaterniteGuidByDossier(int dossierId);

        /// <summary>
        /// Méthode utilisée dans le required CapRule pour faire la remontée de RMI
        /// </summary>
        /// <remarks>FR330021</remarks>
        /// <param name="dossierId"></param>
        /// <returns>lisste de RmiAlerte</returns>
        List<RmiAlerte> RecupererRmi(int dossierId, List<int> patientIds, byte? numEnfant);

        #endregion

        #region SET

        /// <summary>
        /// Méthode utilisée par tous les forms pour faire la remontée de RMI et RMQ
        /// </summary>
        /// <remarks>FR262597</remarks>
        /// <param name="patientId"></param>
        /// <param name="ficheId"></param>
        /// <returns>Boolean</returns>
        bool EnregistrerAlertes(int utilisateurId, List<RmiAlerte> listeAlertes, int patientId, int ficheId, string crCode);

        /// <summary>
        /// Méthode utilisée par tous les forms pour faire la remontée de RMI et RMQ
        /// Méthode utilisée par tous les forms pour faire la remontée des alertes modifiées par l'utiisateur
        /// </summary>
        /// <remarks>FR262597</remarks>
        /// <param name="utilisateurId"></param>
        /// <param name="listeAlerteId"></param>
        /// <param name="crCode"></param>
        /// <returns>Boolean</returns>
        bool SupprimerAlertes(int utilisateurId, List<int> listeAlerteId, string crCode);

        /// <summary>
        /// Méthode utilisée dans le required CapMaternite pour afficher les liens maternité dans la grossesse ou l'accouchement
        /// </summary>
        /// <remarks>FR330021</remarks>
        /// <param name="intervenantId"></param>
        /// <param name="guidMat"></param>
        /// <param name="dossierId"></param>
        /// <returns>bool</returns>
        bool SetMaterniteGuidByDossier(int dossierId, Guid guidMat, int intervenantId);

        #endregion
    }
}
