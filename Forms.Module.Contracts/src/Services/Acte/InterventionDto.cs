using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Acte
{
    /// <summary>
    /// Intervention header for the acts; it has no quantity or price of its own.
    /// </summary>
    [Serializable]
    public class InterventionDto : DtoBase
    {
        /// <summary>
        /// Non-nullable, so it is always sent, as false by default.
        /// </summary>
        public bool acquittementAttendu { get; set; }

        public CollecteurActionEnum action { get; set; }

        public List<CodeRejetDto> CodesRejet { get; set; }

        public string commentaire { get; set; }

        public DateTime? dateDebut { get; set; }

        public DateTime? dateFin { get; set; }

        public DateTime? datePrescription { get; set; }

        public string id { get; set; }

        public string medecinInterventionCode { get; set; }

        public int? medecinInterventionId { get; set; }

        public string medecinPrescriptionCode { get; set; }

        public int? medecinPrescriptionId { get; set; }

        public string messageId { get; set; }

        public string originePrescription { get; set; }

        public string patIpp { get; set; }

        public string ufIntervention { get; set; }

        public string ufPrescription { get; set; }

        public bool? validationPrescriptionInitiale { get; set; }

        public string venNum { get; set; }
    }
}
