/*
 * Prescription element with ids, an ATC code, a ModePrescription, an administration route, a
 * galenic form id, a status, labels and a list of Posologie entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Prescription
{
    /// <summary>
    /// Both [Serializable] and [DataContract] apply. DataContractSerializer writes the members
    /// marked [DataMember], while binary serialization writes every auto-property backing field.
    /// </summary>
    [Serializable]
    [DataContract]
    public class
      Element
    {
        [DataMember]
        public System.Boolean Ald { get; set; }
        [DataMember]
        public System.Int32 Id { get; set; }
        [DataMember]
        public System.Int32 IdSpecialite { get; set; }
        /// <summary>
        /// IdGmv can be null, while IdSpecialite, VoieAdministrationId and FormeGaleniqueId default
        /// to 0 when unset.
        /// </summary>
        [DataMember]
        public System.Nullable<System.Int32> IdGmv { get; set; }
        [DataMember]
        public System.String CodeClasseAtc { get; set; }
        [DataMember]
        public global::Forms.Module.Contracts.Services.Prescription.ModePrescription ModePrescription { get; set; }
        [DataMember]
        public System.Int32 VoieAdministrationId { get; set; }
        [DataMember]
        public System.Int32 FormeGaleniqueId { get; set; }

        /// <summary>
        /// Posologie is [Serializable] without [DataContract], so DataContractSerializer writes
        /// each Posologie by its fields, compiler-made backing fields included, not by its
        /// properties.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<global::Forms.Module.Contracts.Services.Prescription.Posologie> Posologies { get; set; }

        /// <summary>
        /// Type is computed and always returns 1. It has no backing field and no [DataMember], so
        /// neither serializer writes it, and a reader gets 1 from its own copy of the class.
        /// </summary>
        public System.Int32 Type { get { return 1; } }

        [DataMember]
        public global::Forms.Module.Contracts.Services.Prescription.StatutElementPrescription Statut { get; set; }
        [DataMember]
        public System.String LibelleGmv { get; set; }
        [DataMember]
        public System.String VoieAdministrationLibelle { get; set; }
        [DataMember]
        public System.String LibelleSpecialite { get; set; }
    }
}
