/*
 * Holds a read-only view of one letter together with the edition context it was loaded in. The
 * constructor copies every value it needs from a LetterItem once, and the instance getters only
 * return those stored values. Separately, a static set of typed field descriptors names the
 * letter's columns for building queries. These descriptors are shared by the whole type and need
 * no instance.
 */
using System;
using Forms.Module.Common.Query;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Letter
{
    /// <summary>
    /// Abstract base with no abstract members. Its state is fixed once the constructor has run,
    /// because every instance field is readonly.
    /// </summary>
    public abstract class LetterItemBase
    {
        /// <summary>
        /// Stored as given and never checked, so it can be null. Subclasses and callers read it
        /// back through Context.
        /// </summary>
        private readonly EditionContext m_context;
        private readonly int m_id;
        private readonly int m_patientId;
        private readonly int m_intervenantId;
        private readonly string m_centreResponsabiliteCode;
        private readonly string m_centreResponsabiliteModificationCode;
        /// <summary>
        /// The nullable fields keep null when the source letter has no value. Getters return them
        /// unchanged, so callers must handle null themselves.
        /// </summary>
        private readonly int? m_ficheMereId;
        private readonly DateTime m_dateCreation;
        private readonly DateTime? m_dateModification;
        private readonly DateTime? m_dateFonctionnelle;
        private readonly int? m_intervenantFonctionnelId;
        private readonly string m_intervenantFonctionnel;
        private readonly string m_resume;
        private readonly string m_venue;
        private readonly bool m_isDeleted;
        /// <summary>
        /// Validation state is kept as a snapshot. Nothing here updates it after construction.
        /// </summary>
        private readonly EtatValidation m_etatValidation;

        /// <summary>
        /// Copies each property of letter into its matching readonly field. A null letter throws
        /// NullReferenceException at letter.Id before any field is set. Value-type fields cannot
        /// change after this, and string fields keep the references read at this moment.
        /// </summary>
        public LetterItemBase(EditionContext context, LetterItem letter) {
            m_context = context;
            m_id = letter.Id;
            m_patientId = letter.PatientId;
            m_intervenantId = letter.IntervenantId;
            m_centreResponsabiliteCode = letter.CentreResponsabiliteCode;
            m_centreResponsabiliteModificationCode = letter.CentreResponsabiliteModificationCode;
            m_ficheMereId = letter.FicheMereId;
            m_dateCreation = letter.DateCreation;
            m_dateModification = letter.DateModification;
            m_dateFonctionnelle = letter.DateFonctionnelle;
            m_intervenantFonctionnelId = letter.IntervenantFonctionnelId;
            m_intervenantFonctionnel = letter.IntervenantFonctionnel;
            m_resume = letter.Resume;
            m_venue = letter.Venue;
            m_isDeleted = letter.IsDeleted;
            m_etatValidation = letter.EtatValidation;
        }
        /// <summary>
        /// Gives derived classes and callers the context passed at construction. It is not taken
        /// from the letter.
        /// </summary>
        public EditionContext Context
        {
            get { return m_context; }
        }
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

        public bool IsDeleted
        {
            get { return m_isDeleted; }
        }

        public EtatValidation EtatValidation
        {
            get { return m_etatValidation; }
        }

        #region Query properties

        /// <summary>
        /// One descriptor per queryable column, created once per type and shared by all instances.
        /// Thirteen columns have descriptors. Context, IsDeleted and EtatValidation have none, so
        /// they cannot be targeted this way. Nullable values reuse the same descriptor kinds:
        /// FicheMereId uses IntegerLetterItemField, and DateModification uses DateLetterItemField.
        /// </summary>
        private static readonly IntegerLetterItemField m_id_field = new IntegerLetterItemField(LetterItemField.Id);
        private static readonly IntegerLetterItemField m_patientId_field = new IntegerLetterItemField(LetterItemField.PatientId);
        private static readonly IntegerLetterItemField m_intervenantId_field = new IntegerLetterItemField(LetterItemField.IntervenantId);
        private static readonly StringLetterItemField m_centreResponsabiliteCode_field = new StringLetterItemField(LetterItemField.CentreResponsabiliteCode);
        private static readonly StringLetterItemField m_centreResponsabiliteModificationCode_field = new StringLetterItemField(LetterItemField.CentreResponsabiliteModificationCode);
        private static readonly IntegerLetterItemField m_ficheMereId_field = new IntegerLetterItemField(LetterItemField.FicheMereId);
        private static readonly DateLetterItemField m_dateCreation_field = new DateLetterItemField(LetterItemField.DateCreation);
        private static readonly DateLetterItemField m_dateModification_field = new DateLetterItemField(LetterItemField.DateModification);
        private static readonly DateLetterItemField m_dateFonctionnelle_field = new DateLetterItemField(LetterItemField.DateFonctionnelle);
        private static readonly IntegerLetterItemField m_intervenantFonctionnelId_field = new IntegerLetterItemField(LetterItemField.IntervenantFonctionnelId);
        private static readonly StringLetterItemField m_intervenantFonctionnel_field = new StringLetterItemField(LetterItemField.IntervenantFonctionnel);
        private static readonly StringLetterItemField m_resume_field = new StringLetterItemField(LetterItemField.Resume);
        private static readonly StringLetterItemField m_venue_field = new StringLetterItemField(LetterItemField.Venue);

        /// <summary>
        /// Static accessors expose the shared descriptors without an instance, for example
        /// LetterItemBase.PatientId_field. Each call returns the same object.
        /// </summary>
        public static IntegerLetterItemField Id_field => m_id_field;
        public static IntegerLetterItemField PatientId_field => m_patientId_field;
        public static IntegerLetterItemField IntervenantId_field => m_intervenantId_field;
        public static StringLetterItemField CentreResponsabiliteCode_field => m_centreResponsabiliteCode_field;
        public static StringLetterItemField CentreResponsabiliteModificationCode_field => m_centreResponsabiliteModificationCode_field;
        public static IntegerLetterItemField FicheMereId_field => m_ficheMereId_field;
        public static DateLetterItemField DateCreation_field => m_dateCreation_field;
        public static DateLetterItemField DateModification_field => m_dateModification_field;
        public static DateLetterItemField DateFonctionnelle_field => m_dateFonctionnelle_field;
        public static IntegerLetterItemField IntervenantFonctionnelId_field => m_intervenantFonctionnelId_field;

        public static StringLetterItemField IntervenantFonctionnel_field => m_intervenantFonctionnel_field;
        public static StringLetterItemField Resume_field => m_resume_field;
        public static StringLetterItemField Venue_field => m_venue_field;

        #endregion

    }
}
