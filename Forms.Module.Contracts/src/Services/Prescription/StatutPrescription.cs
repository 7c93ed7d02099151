using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Prescription
{
    /// <summary>
    /// Enumération des statuts possible d'une prescription.
    /// </summary>
    [DataContract]
    public enum StatutPrescription
    {
        /// <summary>
        /// No explicit values are set, so Annulee is 0 and ArreteeVenue is 7, and
        /// default(StatutPrescription) is Annulee. Inserting a member shifts every later number.
        /// </summary>
        [EnumMember]
        Annulee,

        [EnumMember]
        Brouillon,

        [EnumMember]
        Signee,

        [EnumMember]
        Modifiee,

        [EnumMember]
        Arretee,

        [EnumMember]
        ArreteeFusion,

        /// <summary>
        /// Arretée par le séjour
        /// </summary>
        [EnumMember]
        ArreteeSejour,

        /// <summary>
        /// Arrétée par la venu.
        /// </summary>
        [EnumMember]
        ArreteeVenue
    }
}
