using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Prescription
{
    /// <summary>
    /// Both [DataContract] and [Serializable] apply. With no [DataMember] on any member, only
    /// binary serialization carries the data.
    /// </summary>
    [Serializable]
    [DataContract]
    public class
      Prescription
    {
        public Int32 Id { get; set; }
      /// <summary>
      /// Nullable, unlike the other identifiers, so the absence of an application code is
      /// representable.
      /// </summary>
      public System.Nullable<Int32> CodeApplication { get; set; }
        public Int32 PatientId { get; set; }
        public StatutPrescription Statut { get; set; }
        public Int32 IdIntervenant { get; set; }
        public Int32 VenueId { get; set; }
        public Int32 SejourId { get; set; }
        public String Cr { get; set; }
        public String UfHebergement { get; set; }
        public String UfMedicale { get; set; }

        public System.Collections.Generic.List<Element> Elements { get; set; }

        /// <summary>
        /// The chemotherapy validation status is nullable, while the general StatutValidation below
        /// always holds a value, its enum default when unset.
        /// </summary>
        public global::Forms.Module.Contracts.Services.Prescription.StatutValidation? StatutValidationChimio { get; set; }

        /// <summary>
        /// Validator identifiers may be null when the prescription has not been validated on that
        /// path.
        /// </summary>
        public Int32? IdValidateurChimio { get; set; }
        
        public Boolean EstChimio { get; set; }

        public DateTime? DateValidation { get; set; }
        public DateTime? DateArret { get; set; }
        public String CommentaireValidation { get; set; }
        public global::Forms.Module.Contracts.Services.Prescription.StatutValidation StatutValidation { get; set; }

        /// <summary>
        /// A non-nullable DateTime. When unset it is DateTime.MinValue, not null.
        /// </summary>
        public DateTime DateModification { get; set; }

        public System.Nullable<System.DateTime> DateValidationChimio { get; set; }
        public System.Nullable<System.Int32> IdValidateur { get; set; }
        public System.String CommentaireValidationChimio { get; set; }

        /// <summary>
        /// The two getters below are fixed constants with no setter or backing field. They are
        /// never serialized, and every instance reports type 1 and not a hospital preparation.
        /// </summary>
        public Int16 PrescriptionType { get { return 1; } }
        public Boolean EstPreparationHospitaliere { get { return false; } }
    }
}
