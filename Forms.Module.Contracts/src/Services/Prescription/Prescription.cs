/*
 * Prescription record for a patient, venue and sejour. It holds status, intervenant, UF and Cr
 * codes, and a list of Element entries. It also has two parallel validation groups, a general one
 * and a chimio one, each with a status, a validator id, a date and a comment.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Prescription
{
    /// <summary>
    /// Both [DataContract] and [Serializable] apply, so the settable members, each a
    /// [DataMember], travel under both serializers.
    /// </summary>
    [Serializable]
    [DataContract]
    public class
      Prescription
    {
        [DataMember]
        public Int32 Id { get; set; }
      /// <summary>
      /// CodeApplication is int?, so null stays distinct from 0.
      /// </summary>
      [DataMember]
      public System.Nullable<Int32> CodeApplication { get; set; }
        [DataMember]
        public Int32 PatientId { get; set; }
        [DataMember]
        public StatutPrescription Statut { get; set; }
        [DataMember]
        public Int32 IdIntervenant { get; set; }
        [DataMember]
        public Int32 VenueId { get; set; }
        [DataMember]
        public Int32 SejourId { get; set; }
        [DataMember]
        public String Cr { get; set; }
        [DataMember]
        public String UfHebergement { get; set; }
        [DataMember]
        public String UfMedicale { get; set; }

        [DataMember]
        public System.Collections.Generic.List<Element> Elements { get; set; }

        /// <summary>
        /// StatutValidationChimio is nullable while StatutValidation below is not, so only the
        /// chimio status can be absent. EstChimio is a separate flag, and nothing here ties it to
        /// the chimio fields.
        /// </summary>
        [DataMember]
        public global::Forms.Module.Contracts.Services.Prescription.StatutValidation? StatutValidationChimio { get; set; }

        [DataMember]
        public Int32? IdValidateurChimio { get; set; }
        
        [DataMember]
        public Boolean EstChimio { get; set; }

        [DataMember]
        public DateTime? DateValidation { get; set; }
        [DataMember]
        public DateTime? DateArret { get; set; }
        [DataMember]
        public String CommentaireValidation { get; set; }
        [DataMember]
        public global::Forms.Module.Contracts.Services.Prescription.StatutValidation StatutValidation { get; set; }

        /// <summary>
        /// DateModification is not nullable and reads DateTime.MinValue if never set.
        /// </summary>
        [DataMember]
        public DateTime DateModification { get; set; }

        [DataMember]
        public System.Nullable<System.DateTime> DateValidationChimio { get; set; }
        [DataMember]
        public System.Nullable<System.Int32> IdValidateur { get; set; }
        [DataMember]
        public System.String CommentaireValidationChimio { get; set; }

        /// <summary>
        /// PrescriptionType always returns 1 and EstPreparationHospitaliere always returns false.
        /// With no backing field and no [DataMember], neither serializer writes them, and a reader
        /// sees the same constants from its own class.
        /// </summary>
        public Int16 PrescriptionType { get { return 1; } }
        public Boolean EstPreparationHospitaliere { get { return false; } }
    }
}
