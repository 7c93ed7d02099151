using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Acte
{
    /// <summary>
    /// Common fields of a billable act; subclasses add the coding-specific data.
    /// </summary>
    [Serializable]
    public class ActeDto : DtoBase
    {
        public CollecteurActionEnum action { get; set; }

        /// <summary>
        /// Rejection codes returned for this act.
        /// </summary>
        public List<CodeRejetDto> CodesRejet { get; set; }

        public string commentaire { get; set; }

        /// <summary>
        /// Not nullable, so an unset value is DateTime.MinValue.
        /// </summary>
        public DateTime dateExecution { get; set; }

        public string etatFacture { get; set; }

        public string etatValide { get; set; }

        /// <summary>
        /// Tri-state flags: null means the value was not sent.
        /// </summary>
        public bool? facturable { get; set; }

        public bool? gratuit { get; set; }

        public string id { get; set; }

        public string libelleCourt { get; set; }

        public string libelleLong { get; set; }

        public bool? liberal { get; set; }

        public string medecinPrescriptionCode { get; set; }

        public int? medecinPrescriptionId { get; set; }

        public string originePrescription { get; set; }

        public DateTime? pecDateDemandeAccord { get; set; }

        public string pecEntentePrealable { get; set; }

        public string pecParcoursSoins { get; set; }

        public string pecRisque { get; set; }

        public string rapportExoneration { get; set; }

        public string ufPrescription { get; set; }

        public bool? validationPrescriptionInitiale { get; set; }
    }
}
