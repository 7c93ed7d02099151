using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Prescription
{
    /// <summary>
    /// Enumération des types de prescription.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "<En attente>")]
    [DataContract]
    public enum TypePrescription : short
    {
        /// <summary>
        /// Aucune.
        /// </summary>
        [EnumMember]
        Aucune = 0,

        /// <summary>
        /// Hospitalisation.
        /// </summary>
        [EnumMember]
        Hospitaliere = 1,

        /// <summary>
        /// Ambulatoire.
        /// </summary>
        [EnumMember]
        Ambulatoire = 2
    }
}
