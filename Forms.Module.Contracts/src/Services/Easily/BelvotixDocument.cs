/*
 * Serializable description of one stored document. It holds identity as a Guid, the owning
 * ApplicationId, and optional ids for patient, venue, issuer, responsible person, parent and
 * substitute. It also carries dates, state, confidentiality and format enums, and free Champs
 * pairs. All members are plain auto-properties with no checks.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
    public sealed class BelvotixDocument
    {
        public Int32 ApplicationId { get; set; }
        /// <summary>
        /// Array of Type/Valeur pairs; it stays null until assigned.
        /// </summary>
        public BelvotixDocumentChamp[] Champs { get; set; }
        public BelvotixDocumentConfidentiel Confidentiel { get; set; }
        public String CrCode { get; set; }
        /// <summary>
        /// Non-nullable, so an unset instance holds DateTime.MinValue, while ModificationDate and
        /// the realisation dates read null.
        /// </summary>
        public DateTime CreationDate { get; set; }
        public String Description { get; set; }
        public Boolean Diffusable { get; set; }
        public Int32? EmetteurId { get; set; }
        public BelvotixDocumentEtat Etat { get; set; }
        public String Extension { get; set; }
        public BelvotixDocumentFormat Format { get; set; }
        public Guid Id { get; set; }
        public Boolean Important { get; set; }
        public DateTime? ModificationDate { get; set; }
        public String Nom { get; set; }
        /// <summary>
        /// ParentId and SubstitutId refer to other documents by their Guid Id, not by object
        /// reference.
        /// </summary>
        public Guid? ParentId { get; set; }
        public Int32? PatientId { get; set; }
        public DateTime? RealisationDate { get; set; }
        public DateTime? RealisationDateAutres { get; set; }
        public Int32? ResponsableId { get; set; }
        public String SiteCode { get; set; }
        public Boolean SourceEasily { get; set; }
        public String[] SpecialiteCodes { get; set; }
        public BelvotixDocumentStatutValidation? StatutValidation { get; set; }
        public Guid? SubstitutId { get; set; }
        public Int32? TypeCode { get; set; }
        public String Url { get; set; }
        public Int32? VenueId { get; set; }
    }
}
