using Forms.Module.Contracts.Services.Easily;
using System;

namespace Forms.Module.Contracts.Services.Forms
{
    /// <summary>
    /// Base contract every form implements, so the host can read its context (date, practitioner,
    /// summary, DPCs, activities) and push back identity and timestamps after saving.
    /// </summary>
    public interface IFormService : IService
    {
        /// <summary>
        /// Tells the host whether GetPatientActivities is meaningful for this form.
        /// </summary>
        bool CanContainsPatientActivity { get; }

        /// <summary>
        /// Retourne la date de la fiche, selon la configuration associée soit la date de création soit la date de modification
        /// </summary>
        /// <returns></returns>
        DateTime? GetFormContextDate();

        /// <summary>
        /// Retourne l'id de l'intervenant associée au modèle validé de la fiche
        /// </summary>
        /// <returns></returns>
        int? GetFormContextPractician();

        /// <summary>
        /// Retourne le nom de l'intervenant associée au modèle validé de la fiche si ce dernier est renseigné en exerciceExterieur (à la place d'un intervenant interne)
        /// </summary>
        /// <returns></returns>
        string GetFormContextExternPractician();

        /// <summary>
        /// Retourne le résumé de la fiche au moment de la validation
        /// </summary>
        /// <returns></returns>
        string GetFormContextSummary();

        /// <summary>
        /// Retourne la date de fin de la fiche en fonction des paramètres de validation de la fiche
        /// </summary>
        /// <returns></returns>
        DateTime? GetFormContextEndDate();

        PatientContextValue[] GetPatientContextValues();

        PatientActivity[] GetPatientActivities();

        /// <summary>
        /// The host calls these setters after saving so the form learns its stored id and
        /// timestamps.
        /// </summary>
        void SetFormItemId(Int32 id);

        void SetFormItemDateCreation(DateTime date);

        void SetFormItemDateModification(DateTime date);
    }
}
