using System;

namespace Forms.Module.Contracts.Services.Acte
{
    /// <summary>
    /// Patient for invoicing.
    /// </summary>
    [Serializable]
    public class PatientDto
    {
        public DateTime? dateNaissance { get; set; }

        /// <summary>
        /// Long id here, where other contracts use int patient ids.
        /// </summary>
        public long id { get; set; }

        public string ipp { get; set; }

        public string nom { get; set; }

        public string nomNaissance { get; set; }

        public string prenom { get; set; }

        public SexeEnum sexe { get; set; }

        public string siteCode { get; set; }
    }
}
