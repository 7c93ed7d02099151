/*
 * A read-only snapshot of one form record. The constructor copies every value from a FormItem into
 * readonly fields and keeps the EditionContext it was given. Value-type and string data therefore
 * cannot change through this object afterwards. Static typed descriptors (integer, string and
 * date) tie most of the attributes to a FormItemField key. These descriptors are shared by every
 * instance and every subclass and hold no per-record data.
 */
using Forms.Module.Common.Query;
using Forms.Module.Contracts;
using System;

namespace Forms.Module.Common.Form
{
    /// <summary>
    /// Abstract, so only derived record types are created; they pass the context and the source
    /// FormItem to the constructor.
    /// </summary>
    public abstract class FormItemBase
    {
        /// <summary>
        /// Kept by reference and returned unchanged by Context; it is the only field not taken from
        /// the FormItem.
        /// </summary>
        private readonly EditionContext m_context;
        private readonly int m_id;
        private readonly Guid m_formId;
        private readonly int m_patientId;
        private readonly int m_intervenantId;
        private readonly int m_intervenantModifId;
        private readonly string m_centreResponsabiliteCode;
        private readonly string m_centreResponsabiliteModificationCode;
        /// <summary>
        /// Nullable fields mirror optional source values; null means the FormItem carried no value
        /// for that attribute.
        /// </summary>
        private readonly int? m_ficheMereId;
        /// <summary>
        /// DateCreation is the only non-nullable date, so every record has one, while
        /// DateModification, DateFonctionnelle and DateFinFonctionnelle may be null.
        /// </summary>
        private readonly DateTime m_dateCreation;
        private readonly DateTime? m_dateModification;
        private readonly DateTime? m_dateFonctionnelle;
        private readonly DateTime? m_dateFinFonctionnelle;
        private readonly int? m_intervenantFonctionnelId;
        private readonly string m_intervenantFonctionnel;
        private readonly string m_resume;
        private readonly string m_venue;
        private readonly EtatValidation m_etatValidation;
        private readonly bool m_isDeleted;
        private readonly Guid? m_documentId;
        private readonly int? m_versionFiche;
        private readonly string m_annotation;

        /// <summary>
        /// Static descriptors, each pairing a FormItemField key with a value kind. The integer kind
        /// also serves nullable ints such as FicheMereId, and the date kind serves both DateTime
        /// and DateTime?. EtatValidation, IsDeleted, DocumentId, FormId and DateFinFonctionnelle
        /// have no descriptor.
        /// </summary>
        private static readonly IntegerFormItemField m_id_field = new IntegerFormItemField(FormItemField.FicheId);
        private static readonly IntegerFormItemField m_patientId_field = new IntegerFormItemField(FormItemField.PatientId);
        private static readonly IntegerFormItemField m_intervenantId_field = new IntegerFormItemField(FormItemField.IntervenantId);
        private static readonly IntegerFormItemField m_intervenantModifId_field = new IntegerFormItemField(FormItemField.IntervenantModifId);
        private static readonly StringFormItemField m_centreResponsabiliteCode_field = new StringFormItemField(FormItemField.CentreResponsabiliteCode);
        private static readonly StringFormItemField m_centreResponsabiliteModificationCode_field = new StringFormItemField(FormItemField.CentreResponsabiliteModificationCode);
        private static readonly IntegerFormItemField m_ficheMereId_field = new IntegerFormItemField(FormItemField.FicheMereId);
        private static readonly DateFormItemField m_dateCreation_field = new DateFormItemField(FormItemField.DateCreation);
        private static readonly DateFormItemField m_dateModification_field = new DateFormItemField(FormItemField.DateModification);
        private static readonly DateFormItemField m_dateFonctionnelle_field = new DateFormItemField(FormItemField.DateFonctionnelle);
        private static readonly IntegerFormItemField m_intervenantFonctionnelId_field = new IntegerFormItemField(FormItemField.IntervenantFonctionnelId);
        private static readonly StringFormItemField m_intervenantFonctionnel_field = new StringFormItemField(FormItemField.IntervenantFonctionnel);
        private static readonly StringFormItemField m_resume_field = new StringFormItemField(FormItemField.Resume);
        private static readonly StringFormItemField m_venue_field = new StringFormItemField(FormItemField.Venue);

        /// <summary>
        /// VersionFiche and Annotation follow the same pattern, but the VersionFiche descriptor is
        /// exposed under the name Version_field.
        /// </summary>
        private static readonly IntegerFormItemField m_versionFiche_field = new IntegerFormItemField(FormItemField.VersionFiche);
        private static readonly StringFormItemField m_annotation_field = new StringFormItemField(FormItemField.Annotation);

        /// <summary>
        /// Reads each FormItem member once without a null check, so fiche must be non-null; the
        /// order of assignments does not matter because no field depends on another.
        /// </summary>
        public FormItemBase(EditionContext context, FormItem fiche)
        {
            m_context = context;
            m_id = fiche.Id;
            m_patientId = fiche.PatientId;
            m_intervenantId = fiche.IntervenantId;
            m_intervenantModifId = fiche.IntervenantModifId;
            m_centreResponsabiliteCode = fiche.CentreResponsabiliteCode;
            m_centreResponsabiliteModificationCode = fiche.CentreResponsabiliteModificationCode;
            m_ficheMereId = fiche.FicheMereId;
            m_dateCreation = fiche.DateCreation;
            m_dateModification = fiche.DateModification;
            m_dateFonctionnelle = fiche.DateFonctionnelle;
            m_intervenantFonctionnelId = fiche.IntervenantFonctionnelId;
            m_intervenantFonctionnel = fiche.IntervenantFonctionnel;
            m_resume = fiche.Resume;
            m_venue = fiche.Venue;
            m_etatValidation = fiche.EtatValidation;
            m_isDeleted = fiche.IsDeleted;
            m_documentId = fiche.DocumentId;
            m_formId = fiche.FormId;
            m_dateFinFonctionnelle = fiche.DateFinFonctionnelle;
            m_versionFiche = fiche.VersionFiche;
            m_annotation = fiche.Annotation;
        }

        /// <summary>
        /// Each static accessor returns the same shared descriptor instance on every call,
        /// whichever subclass it is reached through.
        /// </summary>
        public static IntegerFormItemField Id_field
        {
            get { return m_id_field; }
        }

        public static IntegerFormItemField PatientId_field
        {
            get { return m_patientId_field; }
        }

        public static IntegerFormItemField IntervenantId_field
        {
            get { return m_intervenantId_field; }
        }

        public static IntegerFormItemField IntervenantModifId_field
        {
            get { return m_intervenantModifId_field; }
        }

        public static StringFormItemField CentreResponsabiliteCode_field
        {
            get { return m_centreResponsabiliteCode_field; }
        }

        public static StringFormItemField CentreResponsabiliteModificationCode_field
        {
            get { return m_centreResponsabiliteModificationCode_field; }
        }

        public static IntegerFormItemField FicheMereId_field
        {
            get { return m_ficheMereId_field; }
        }

        public static DateFormItemField DateCreation_field
        {
            get { return m_dateCreation_field; }
        }

        public static DateFormItemField DateModification_field
        {
            get { return m_dateModification_field; }
        }

        public static DateFormItemField DateFonctionnelle_field
        {
            get { return m_dateFonctionnelle_field; }
        }

        public static IntegerFormItemField IntervenantFonctionnelId_field
        {
            get { return m_intervenantFonctionnelId_field; }
        }

        public static StringFormItemField IntervenantFonctionnel_field
        {
            get { return m_intervenantFonctionnel_field; }
        }

        public static StringFormItemField Resume_field
        {
            get { return m_resume_field; }
        }

        public static StringFormItemField Venue_field
        {
            get { return m_venue_field; }
        }

        /// <summary>
        /// The accessor name Version_field does not match the VersionFiche property; it returns
        /// m_versionFiche_field.
        /// </summary>
        public static IntegerFormItemField Version_field
        {
            get { return m_versionFiche_field; }
        }

        public static StringFormItemField Annotation_field
        {
            get { return m_annotation_field; }
        }

        /// <summary>
        /// Returns the context passed to the constructor; the readonly field is never reassigned.
        /// </summary>
        public EditionContext Context
        {
            get { return m_context; }
        }

        /// <summary>
        /// Instance properties only return the copied values and none has a setter, so a record's
        /// data stays fixed for the object's lifetime.
        /// </summary>
        public int Id
        {
            get { return m_id; }
        }

        public int PatientId
        {
            get { return m_patientId; }
        }

        public int IntervenantId
        {
            get { return m_intervenantId; }
        }

        public int IntervenantModifId
        {
            get { return m_intervenantModifId; }
        }

        public string CentreResponsabiliteCode
        {
            get { return m_centreResponsabiliteCode; }
        }

        public string CentreResponsabiliteModificationCode
        {
            get { return m_centreResponsabiliteModificationCode; }
        }

        public int? FicheMereId
        {
            get { return m_ficheMereId; }
        }

        public DateTime DateCreation
        {
            get { return m_dateCreation; }
        }

        public DateTime? DateModification
        {
            get { return m_dateModification; }
        }

        public DateTime? DateFonctionnelle
        {
            get { return m_dateFonctionnelle; }
        }

        public int? IntervenantFonctionnelId
        {
            get { return m_intervenantFonctionnelId; }
        }

        public string IntervenantFonctionnel
        {
            get { return m_intervenantFonctionnel; }
        }

        public string Resume
        {
            get { return m_resume; }
        }

        public string Venue
        {
            get { return m_venue; }
        }

        /// <summary>
        /// EtatValidation and IsDeleted are exposed as stored; nothing in this class filters or
        /// branches on them.
        /// </summary>
        public EtatValidation EtatValidation
        {
            get { return m_etatValidation; }
        }

        public bool IsDeleted
        {
            get { return m_isDeleted; }
        }

        /// <summary>
        /// May be null independently of DateFonctionnelle; no order between the two dates is
        /// checked here.
        /// </summary>
        public DateTime? DateFinFonctionnelle
        {
            get { return m_dateFinFonctionnelle; }
        }

        public Guid? DocumentId
        {
            get { return m_documentId; }
        }

        /// <summary>
        /// FormId is a non-nullable Guid, whereas DocumentId may be null.
        /// </summary>
        public Guid FormId
        {
            get { return m_formId; }
        }

        public int? VersionFiche
        {
            get { return m_versionFiche; }
        }

        public string Annotation
        {
            get { return m_annotation; }
        }
    }
}
