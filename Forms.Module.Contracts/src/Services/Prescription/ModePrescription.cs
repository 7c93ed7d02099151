using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Prescription
{
    /// <summary>
    /// Enumération des modes de prescription.
    /// </summary>
    [DataContract]
    public enum ModePrescription
    {
        /// <summary>
        /// Aucun mode.
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// Mode Médicament de ville.
        /// </summary>
        [EnumMember]
        MV = 1,

        /// <summary>
        /// Mode Spécialité.
        /// </summary>
        [EnumMember]
        Specialite = 2,

        /// <summary>
        /// Mode préparation hospitalière.
        /// </summary>
        [EnumMember]
        PreparationHospitaliere = 4,

        /// <summary>
        /// Mode gaz muraux.
        /// </summary>
        [EnumMember]
        GazMuraux = 5
    }
}
