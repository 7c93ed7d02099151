/*
 * Declares serializable carriers for forms, letters, extractions, files and document model
 * bookmarks. ExternalFormItem and LetterItem each describe one patient document with identifiers,
 * responsibility-centre codes, dates and a validation state; only the form item carries a DataNode
 * tree as its Content. Bookmark is an abstract base whose subclasses add no state except
 * MultipleInsertBookmark, which holds a list of ModelBookmark references. KnownType on the base
 * lets a data contract serializer resolve the concrete subclass behind a Bookmark-typed member.
 * Extraction pairs an identifier and state with a FileContract holding raw bytes.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace Forms.Module.Contracts
{
    #region Document

    /// <summary>
    /// Carries [Serializable] but no DataContract, unlike the bookmark types below.
    /// </summary>
    [Serializable]
    public sealed class ExternalFormItem
    {
        public Guid FormId { get; set; }
        public int Id { get; set; }
        public int PatientId { get; set; }
        public int IntervenantId { get; set; }
        public int IntervenantModifId { get; set; }
        public string CentreResponsabiliteCode { get; set; }
        public string CentreResponsabiliteModificationCode { get; set; }
        /// <summary>
        /// Nullable, like the other optional references and dates; DateCreation is the only date
        /// that must have a value.
        /// </summary>
        public int? FicheMereId { get; set; }
        public DateTime DateCreation { get; set; }
        public DateTime? DateModification { get; set; }
        public DateTime? DateFonctionnelle { get; set; }
        public DateTime? DateFinFonctionnelle { get; set; }
        public int? IntervenantFonctionnelId { get; set; }
        public string IntervenantFonctionnel { get; set; }
        public string Resume { get; set; }
        public string Venue { get; set; }
        public EtatValidation EtatValidation { get; set; }
        /// <summary>
        /// The form content as an ObjectNode tree, which can be read with the DataNodeExtensions
        /// getters and written to text with ToJSON.
        /// </summary>
        public ObjectNode Content { get; set; }
        public bool IsDeleted { get; set; }
        public Guid? DocumentId { get; set; }
        public string Annotation { get; set; }
    }

    #endregion Document

    [Serializable]
    public class Extraction
    {
        #region Properties

        public int Id { get; set; }
        public ExtractionState State { get; set; }
        public FileContract File { get; set; }

        #endregion Properties
    }

    [Serializable]
    public class FileContract
    {
        #region Properties

        public FileType Extension { get; set; }
        /// <summary>
        /// Raw file contents; Name and Extension travel alongside but nothing here ties them to the
        /// bytes.
        /// </summary>
        public byte[] Data { get; set; }
        public string Name { get; set; }

        #endregion Properties
    }

    #region Models

    #region ModelBookmark

    /// <summary>
    /// A plain id and name pair; the explicit backing fields hold the same values the DataMember
    /// properties expose.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ModelBookmark
    {
        #region Property

        private Guid m_id;
        [System.Runtime.Serialization.DataMember]
        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        private string m_name;
        [System.Runtime.Serialization.DataMember]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        #endregion Property

        public ModelBookmark() { }
        public ModelBookmark(Guid id, string name)
        {
            m_id = id;
            m_name = name;
        }
    }

    #endregion ModelBookmark

    /// <summary>
    /// Apart from MultipleInsertBookmark, subclasses add no data, so the concrete type alone
    /// records the bookmark kind, which is why each one has to be listed in KnownType.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    [System.Runtime.Serialization.KnownType(typeof(StringBookmark))]
    [System.Runtime.Serialization.KnownType(typeof(ImageBookmark))]
    [System.Runtime.Serialization.KnownType(typeof(BooleanBookmark))]
    [System.Runtime.Serialization.KnownType(typeof(PracticianBookmark))]
    [System.Runtime.Serialization.KnownType(typeof(MultipleInsertBookmark))]
    [System.Runtime.Serialization.KnownType(typeof(RichTextBookmark))]
    public abstract class Bookmark : IModelBookmark
    {
        #region Properties

        private Guid m_id;
        [System.Runtime.Serialization.DataMember]
        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        private string m_label;
        [System.Runtime.Serialization.DataMember]
        public string Label
        {
            get { return m_label; }
            set { m_label = value; }
        }

        private bool m_legalObligation;
        [System.Runtime.Serialization.DataMember]
        public bool LegalObligation
        {
            get { return m_legalObligation; }
            set { m_legalObligation = value; }
        }

        private bool m_barCode;
        [System.Runtime.Serialization.DataMember]
        public bool BarCode
        {
            get { return m_barCode; }
            set { m_barCode = value; }
        }

        #endregion

        /// <summary>
        /// The parameterless constructor leaves every field at its default, for serializers that
        /// set properties afterwards.
        /// </summary>
        public Bookmark() { }
        public Bookmark(Guid id, string label)
        {
            m_id = id;
            m_label = label;
        }

        public Bookmark(Guid id, string label, bool legalObligation)
            : this(id, label)
        {
            m_legalObligation = legalObligation;
        }

        /// <summary>
        /// Constructors chain upward, each adding one field: the four-argument form calls the
        /// three-argument form, which calls the two-argument form, so flags not passed stay false.
        /// </summary>
        public Bookmark(Guid id, string label, bool legalObligation, bool barCode)
            : this(id, label, legalObligation)
        {
            m_barCode = barCode;
        }
    }

    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class StringBookmark : Bookmark
    {
        public StringBookmark() : base() { }
        public StringBookmark(Guid id, string label) : base(id, label) { }
        public StringBookmark(Guid id, string label, bool legalObligation) : base(id, label, legalObligation) { }
        /// <summary>
        /// The only subclass exposing the barCode constructor; every subclass can still set BarCode
        /// through the property.
        /// </summary>
        public StringBookmark(Guid id, string label, bool legalObligation, bool barCode) : base(id, label, legalObligation, barCode) { }
    }

    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ImageBookmark : Bookmark
    {
        public ImageBookmark() : base() { }
        public ImageBookmark(Guid id, string label) : base(id, label) { }
        public ImageBookmark(Guid id, string label, bool legalObligation) : base(id, label, legalObligation) { }
    }

    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class BooleanBookmark : Bookmark
    {
        public BooleanBookmark() : base() { }
        public BooleanBookmark(Guid id, string label) : base(id, label) { }
        public BooleanBookmark(Guid id, string label, bool legalObligation) : base(id, label, legalObligation) { }
    }

    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class PracticianBookmark : Bookmark
    {
        public PracticianBookmark() : base() { }
        public PracticianBookmark(Guid id, string label) : base(id, label) { }
        public PracticianBookmark(Guid id, string label, bool legalObligation) : base(id, label, legalObligation) { }
    }


    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class MultipleInsertBookmark : Bookmark
    {
        #region Properties

        /// <summary>
        /// Null after the parameterless constructor; the other two constructors create a list.
        /// </summary>
        private List<ModelBookmark> m_insertModels;
        [System.Runtime.Serialization.DataMember]
        public List<ModelBookmark> InsertModels
        {
            get { return m_insertModels; }
            set { m_insertModels = value; }
        }

        #endregion Properties

        public MultipleInsertBookmark() : base() { }
        public MultipleInsertBookmark(Guid id, string label, IEnumerable<ModelBookmark> insertModels)
            : base(id, label)
        {
            // Copies the sequence into a new list, so later changes to the caller's collection do
            // not show here; a null sequence makes the List constructor throw.
            m_insertModels = new List<ModelBookmark>(insertModels);
        }

        /// <summary>
        /// Unlike the three-argument form, this passes legalObligation on to the base.
        /// </summary>
        public MultipleInsertBookmark(Guid id, string label, IEnumerable<ModelBookmark> insertModels, bool legalObligation) : base(id, label, legalObligation)
        {
            m_insertModels = new List<ModelBookmark>(insertModels);
        }
    }

    [Serializable]
    [System.Runtime.Serialization.DataContract]
	public class RichTextBookmark : Bookmark
	{
		public RichTextBookmark() : base() { }
		public RichTextBookmark(Guid id, string label) : base(id, label) { }
		public RichTextBookmark(Guid id, string label, bool legalObligation) : base(id, label, legalObligation) { }
	}

    #endregion Models

    #region LetterItem

    /// <summary>
    /// Mirrors the bookkeeping fields of ExternalFormItem for a letter, but has no content tree,
    /// modification author, end date, document id or annotation.
    /// </summary>
    [Serializable]
    public sealed class LetterItem
    {
        public Guid LetterId { get; set; }
        public int Id { get; set; }
        public int PatientId { get; set; }
        public int IntervenantId { get; set; }
        public string CentreResponsabiliteCode { get; set; }
        public string CentreResponsabiliteModificationCode { get; set; }
        public int? FicheMereId { get; set; }
        public DateTime DateCreation { get; set; }
        public DateTime? DateModification { get; set; }
        public DateTime? DateFonctionnelle { get; set; }
        public int? IntervenantFonctionnelId { get; set; }
        public string IntervenantFonctionnel { get; set; }
        public string Resume { get; set; }
        public string Venue { get; set; }
        public EtatValidation EtatValidation { get; set; }
        public bool IsDeleted { get; set; }
    }

    #endregion LetterItem
}
