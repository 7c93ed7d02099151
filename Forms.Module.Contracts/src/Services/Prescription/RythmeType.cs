using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Prescription
{
    /// <summary>
    /// Enumération des types de Rythme d'administration.
    /// </summary>
    [DataContract]
    public enum RythmeType
    {
        /// <summary>
        /// Pas de rythme.
        /// </summary>
        [EnumMember]
        None,

        /// <summary>
        /// Moment de la journée.
        /// </summary>
        [EnumMember]
        MomentJournee,

        /// <summary>
        /// Horaire relatif.
        /// </summary>
        [EnumMember]
        HoraireRelatif,

        /// <summary>
        /// Horaire fixe.
        /// </summary>
        [EnumMember]
        HoraireFixe,

        /// <summary>
        /// Périodicité.
        /// </summary>
        [EnumMember]
        Frequence,

        /// <summary>
        /// Nombre de fois par jour.
        /// </summary>
        [EnumMember]
        NombreFoisJour
    }
}
