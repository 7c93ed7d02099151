/*
 * Sealed entity holding one optional RichText per language: French, English, German, Italian and
 * Spanish. ReadData loads each language from its named entry of the XML element and leaves it null
 * when absent. SetParent makes this entity the parent of every language that is present. Callers
 * reading a language must expect null, unlike TranslatedString, where absent languages read as
 * empty strings.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Represents a RichText localized for French, English, German, Italian and Spanish languages
    /// </summary>
    public sealed class TranslatedRichText : Entity
    {
        private RichText m_French;
        private RichText m_English;
        private RichText m_German;
        private RichText m_Italian;
        private RichText m_Spanish;

        internal TranslatedRichText(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            // Each language is checked separately because any subset may be missing, and a null
            // entry is simply skipped.
            if (m_French != null)
                m_French.SetParent(this);
            if (m_English != null)
                m_English.SetParent(this);
            if (m_German != null)
                m_German.SetParent(this);
            if (m_Italian != null)
                m_Italian.SetParent(this);
            if (m_Spanish != null)
                m_Spanish.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // With null defaults, an absent translation stays distinguishable from an empty one,
            // which would be a RichText with no inlines.
            m_French = Entity.ReadEntity<RichText>(this, entities, element, "French", null);
            m_English = Entity.ReadEntity<RichText>(this, entities, element, "English", null);
            m_German = Entity.ReadEntity<RichText>(this, entities, element, "German", null);
            m_Italian = Entity.ReadEntity<RichText>(this, entities, element, "Italian", null);
            m_Spanish = Entity.ReadEntity<RichText>(this, entities, element, "Spanish", null);
            base.ReadData(entities, element);
        }

        public RichText French
        {
            get { return m_French; }
            set { m_French = value; }
        }

        public RichText English
        {
            get { return m_English; }
            set { m_English = value; }
        }

        public RichText German
        {
            get { return m_German; }
            set { m_German = value; }
        }

        public RichText Italian
        {
            get { return m_Italian; }
            set { m_Italian = value; }
        }

        public RichText Spanish
        {
            get { return m_Spanish; }
            set { m_Spanish = value; }
        }

        /// <summary>
        /// Both Accept overloads dispatch to the TranslatedRichText overload of the visitor or
        /// switch.
        /// </summary>
        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
