using System;
using System.Collections.Generic;
using Forms.Module.Contracts.Services.Easily;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Bridge to Mocas care pathways: reads a pathway for a form, starts a pathway, and checks
    /// patient membership.
    /// </summary>
    public interface IMocasService : IService
    {
        #region GET

        /// <summary>
        /// Méthode utilisée pour récupérer la fiche (parcours prise en charge) du patient, auprès de Mocas, pour le formulaire de sélection passé en paramètre
        /// </summary>
        /// <remarks>FR344299</remarks>
        /// <param name="patientId"></param>
        /// <param name="intervenantId"></param>
        /// <param name="formulaireSelectionId"></param>
        /// <param name="ufCode"></param>
        /// <returns>Résultat de la fonction <see cref="PackageParcours"/></returns>
        PackageParcours GetParcoursByFormulaire(int patientId, int intervenantId, Guid formulaireSelectionId, string ufCode);

        /// <summary>
        /// Méthode utilisée pour appeler le démarrage d'un parcours mocas depuis Easily
        /// </summary>
        /// <remarks>FR344298</remarks>
        /// <param name="idParcoursREF"></param>
        /// <param name="idPatient"></param>
        /// <param name="idIntervenant"></param>
        /// <param name="codeCR"></param>
        /// <param name="dateDemarrage"></param>
        /// <param name="commentaire"></param>
        /// <returns>Booléen</returns>
        bool StartParcours(Int64 idParcoursREF, Int64 idPatient, Int64 idIntervenant, String codeCR, DateTime? dateDemarrage, String commentaire);

        /// <summary>
        /// Méthode utilisée pour dire si les patients passés en paramètre sont dans le parcours mocas mis en paramètre
        /// </summary>
        /// <param name="idsPatient"></param>
        /// <param name="idParcours"></param>
        /// <returns>Dictionnaire{ IdPatient , boolean}</returns>
        Dictionary<int, bool> EstDansParcours(List<int> idsPatient, Int64 idParcours);

        #endregion
    }
}
