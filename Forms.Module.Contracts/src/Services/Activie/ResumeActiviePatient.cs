using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Forms.Module.Contracts.Services.Activie
{
    /// <summary>
    /// Physical activity summary for one patient.
    /// </summary>
    [Serializable]
    public class ResumeActiviePatient
    {
        public int IdPatient { get; set; }
        public int IdPatientMyAldadex { get; set; }
        public DateTime Debut { get; set; }
        /// <summary>
        /// Null when the period is still open.
        /// </summary>
        public DateTime? Fin { get; set; }
        /// <summary>
        /// One average daily step count per week, in order from Debut.
        /// </summary>
        public List<int> NombreDePasJournalierMoyenParSemaine { get; set; }
        public int NombreDeTrophesObtenus { get; set; }
    }
}
