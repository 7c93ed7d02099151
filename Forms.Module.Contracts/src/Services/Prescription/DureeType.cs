using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Prescription
{
    /// <summary>
    /// Enumération des types de durée possible pour un élément de prescription.
    /// </summary>
    [DataContract]
    public enum DureeType
    {
        /// <summary>
        /// Pas de durée.
        /// </summary>
        [EnumMember]
        None,

        /// <summary>
        /// Date de fin.
        /// </summary>
        [EnumMember]
        Date,

        /// <summary>
        /// Duree avec période de temps.
        /// </summary>
        [EnumMember]
        Periode,

        /// <summary>
        /// Duree en Séjour.
        /// </summary>
        [EnumMember]
        Sejour,

        /// <summary>
        /// Duree en Ambulatoire.
        /// </summary>
        [EnumMember]
        Ambulatoire
    }
}
