using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Prescription
{
    /// <summary>
    /// Enumération des statuts possible d'un élément de prescription.
    /// </summary>
    [DataContract]
    public enum StatutElementPrescription
    {
        /// <summary>
        /// Aucun statut.
        /// </summary>
        [EnumMember]
        None,

        /// <summary>
        /// Brouillon.
        /// </summary>
        [EnumMember]
        Brouillon,

        /// <summary>
        /// Signé.
        /// </summary>
        [EnumMember]
        Signe,

        /// <summary>
        /// Modifié.
        /// </summary>
        [EnumMember]
        Modifie,

        /// <summary>
        /// Suspendu.
        /// </summary>
        [EnumMember]
        Suspendu,

        /// <summary>
        /// Arrêté.
        /// </summary>
        [EnumMember]
        Arrete,

        /// <summary>
        /// Repris.
        /// </summary>
        [EnumMember]
        Repris,

        /// <summary>
        /// Arrêté par fusion.
        /// </summary>
        [EnumMember]
        ArreteFusion,

        /// <summary>
        /// En attente.
        /// </summary>
        [EnumMember]
        EnAttente,

        /// <summary>
        /// Actif.
        /// </summary>
        [EnumMember]
        Active,

        /// <summary>
        /// Arrêté par le séjour.
        /// </summary>
        [EnumMember]
        ArreteSejour,

        /// <summary>
        /// Arrêté par la venue.
        /// </summary>
        [EnumMember]
        ArreteVenue,

        /// <summary>
        /// Proposé par le pharmacien.
        /// </summary>
        [EnumMember]
        ProposePharmacien,

        /// <summary>
        /// Proposé par le pharmacien et refusé.
        /// </summary>
        [EnumMember]
        ProposePharmacienEtRefuse,

        /// <summary>
        /// Annulé.
        /// </summary>
        [EnumMember]
        Annule
    }
}
