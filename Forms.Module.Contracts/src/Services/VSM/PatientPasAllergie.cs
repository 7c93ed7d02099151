using System;


namespace Forms.Module.Contracts.Services.VSM
{
    /// <summary>
    /// Contrat de données pour les antécédent "pas d'allergie connue".
    /// </summary>
    [Serializable]
    public class PatientPasAllergie
    {
        /// <summary>
        /// Identifiant du patient.
        /// </summary>
        public int patientId { get; set; }

        /// <summary>
        /// Indique s'il y a des allergies médicamenteuses.
        /// </summary>
        public bool PasAllergieTheriaque { get; set; }

        /// <summary>
        /// Indique s'il y a des allergies non médicamenteuses.
        /// </summary>
        public bool PasAllergieNonMedic { get; set; }
    }
}
