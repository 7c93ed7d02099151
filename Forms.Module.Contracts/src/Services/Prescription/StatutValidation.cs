using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Prescription
{
    /// <summary>
    /// Enumération des statuts de validation.
    /// </summary>
    [DataContract]
    public enum StatutValidation
    {
        /// <summary>
        /// Pas de statut.
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// Entrée pour validation.
        /// </summary>
        [EnumMember]
        Entree_A_Valider = 1,

        /// <summary>
        /// En validation.
        /// </summary>
        [EnumMember]
        A_Valider = 2,

        /// <summary>
        /// Validée sans réserve.
        /// </summary>
        [EnumMember]
        Validee = 4,

        /// <summary>
        /// Validée avec réserve.
        /// </summary>
        [EnumMember]
        Validee_reserve = 8,

        /// <summary>
        /// En modification.
        /// </summary>
        [EnumMember]
        En_modification = 16,

        /// <summary>
        /// En analyse.
        /// </summary>
        [EnumMember]
        En_analyse = 20,

        /// <summary>
        /// Actes.
        /// </summary>
        [EnumMember]
        Actes = 32,

        /// <summary>
        /// Validation refusée.
        /// </summary>
        [EnumMember]
        Validation_Refusee = 64
    }
}
