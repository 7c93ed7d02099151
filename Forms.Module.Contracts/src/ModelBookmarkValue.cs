/// <summary>
/// Espace de nommage des classes de substitution au DataTable ModelBookmarks
/// </summary>
namespace Forms.Module.Contracts
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Obligatoire afin de pouvoir serialiser correctement les collections des sous classes
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class ModelBookmarkValueCollection
    {
        /// <summary>
        /// Instancie <see cref="ModelBookmarkValueCollection"/>
        /// </summary>
        public ModelBookmarkValueCollection() { }

        /// <summary>
        /// Instancie <see cref="ModelBookmarkValueCollection"/>
        /// </summary>
        /// <param name="model">Entité ModelBookmark</param>
        /// <param name="values">Collection de valeurs</param>
        public ModelBookmarkValueCollection(ModelBookmark model, ModelBookmarkValue[] values)
        {
            // Stores the given references directly, with no null check and no copy of the array.
            this.Model = model;
            this.Values = values;
        }

        /// <summary>
        /// The bookmark entity paired with the values in Values.
        /// </summary>
        [DataMember]
        public ModelBookmark Model { get; set; }

        /// <summary>
        /// Elements are typed as the abstract base, so only subclasses listed as KnownType on
        /// ModelBookmarkValue can travel through DataContractSerializer in this array.
        /// </summary>
        [DataMember]
        public ModelBookmarkValue[] Values { get; set; }
    }

    /// <summary>
    /// Abstract base for a bookmark value; any new subclass must be added to this KnownType list,
    /// otherwise DataContractSerializer throws when it meets that subclass in a member declared as
    /// ModelBookmarkValue.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(StringModelBookmarkValue))]
    [KnownType(typeof(ImageModelBookmarkValue))]
    [KnownType(typeof(RichTextModelBookmarkValue))]
    [KnownType(typeof(BooleanModelBookmarkValue))]
    [KnownType(typeof(PracticianModelBookmarkValue))]
    [KnownType(typeof(MultipleInsertModelBookmarkValue))]
    public abstract class ModelBookmarkValue
    {
        /// <summary>
        /// Créer une instance de <see cref="ModelBookmarkValue"/>
        /// </summary>
        public ModelBookmarkValue() { }

        /// <summary>
        /// Subclass constructors route their specific bookmark type through here, so Bookmark
        /// stores it under the base type and callers must cast to reach the specific kind.
        /// </summary>
        public ModelBookmarkValue(Bookmark bookmark)
            => this.Bookmark = bookmark;

        [DataMember]
        public Bookmark Bookmark { get; set; }
    }

    [Serializable]
    [DataContract]
    public sealed class StringModelBookmarkValue : ModelBookmarkValue
    {
        /// <summary>
        /// Parameterless constructors like this one leave both Bookmark and Value null.
        /// </summary>
        public StringModelBookmarkValue() { }

        public StringModelBookmarkValue(StringBookmark bookmark, string value)
            : base(bookmark)
            => this.Value = value;

        [DataMember]
        public string Value { get; set; }
    }

    [Serializable]
    [DataContract]
    public sealed class ImageModelBookmarkValue : ModelBookmarkValue
    {
        public ImageModelBookmarkValue() { }

        public ImageModelBookmarkValue(ImageBookmark bookmark, Guid value)
            : base(bookmark)
            => this.Value = value;

        /// <summary>
        /// The value is a Guid, not image data.
        /// </summary>
        [DataMember]
        public Guid Value { get; set; }
    }

    [Serializable]
    [DataContract]
    public sealed class RichTextModelBookmarkValue : ModelBookmarkValue
    {
        public RichTextModelBookmarkValue() { }

        public RichTextModelBookmarkValue(RichTextBookmark bookmark, string value)
            : base(bookmark)
            => this.Value = value;

        /// <summary>
        /// Same shape as StringModelBookmarkValue; only the bookmark type accepted by the
        /// constructor differs.
        /// </summary>
        [DataMember]
        public string Value { get; set; }
    }

    [Serializable]
    [DataContract]
    public sealed class BooleanModelBookmarkValue : ModelBookmarkValue
    {
        /// <summary>
        /// This class declares only this constructor, so code creating it must supply a bookmark
        /// and a value.
        /// </summary>
        public BooleanModelBookmarkValue(BooleanBookmark bookmark, bool value)
            : base(bookmark)
            => this.Value = value;

        [DataMember]
        public bool Value { get; set; }
    }

    [Serializable]
    [DataContract]
    public sealed class PracticianModelBookmarkValue : ModelBookmarkValue
    {
        public PracticianModelBookmarkValue() { }

        /// <summary>
        /// A practician value keeps both the numeric id and the full name as separate members.
        /// </summary>
        public PracticianModelBookmarkValue(PracticianBookmark bookmark, int idValue, string fullNameValue)
            : base(bookmark)
        {
            this.IdValue = idValue;
            this.FullNameValue = fullNameValue;
        }

        [DataMember]
        public int IdValue { get; set; }

        [DataMember]
        public string FullNameValue { get; set; }
    }

    [Serializable]
    [DataContract]
    public sealed class MultipleInsertModelBookmarkValue : ModelBookmarkValue
    {
        public MultipleInsertModelBookmarkValue() { }

        /// <summary>
        /// Nesting is recursive: each collection pairs a ModelBookmark with its own value array,
        /// which may itself contain further MultipleInsertModelBookmarkValue entries.
        /// </summary>
        public MultipleInsertModelBookmarkValue(MultipleInsertBookmark bookmark, ModelBookmarkValueCollection[] values)
            : base(bookmark)
            => this.Value = values;

        [DataMember]
        public ModelBookmarkValueCollection[] Value { get; set; }
    }
}
