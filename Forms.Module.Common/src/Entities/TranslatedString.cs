/*
 * Sealed entity holding one plain string per language: French, English, German, Italian and
 * Spanish. Each is read from its named entry of the XML element. Absent languages read as empty
 * strings, so after loading no property is null unless a setter assigns null.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Represents a string localized for French, English, German, Italian and Spanish languages
    /// </summary>
    public sealed class TranslatedString : Entity
    {
        private string m_French;
        private string m_English;
        private string m_German;
        private string m_Italian;
        private string m_Spanish;

        internal TranslatedString(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        /// <summary>
        /// The strings are not entities, so there are no children to re-parent and the call only
        /// forwards to the base.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Languages do not fall back to one another: a missing German value stays empty rather
            // than taking the French one.
            m_French = Entity.ReadString(this, entities, element, "French", string.Empty);
            m_English = Entity.ReadString(this, entities, element, "English", string.Empty);
            m_German = Entity.ReadString(this, entities, element, "German", string.Empty);
            m_Italian = Entity.ReadString(this, entities, element, "Italian", string.Empty);
            m_Spanish = Entity.ReadString(this, entities, element, "Spanish", string.Empty);
            base.ReadData(entities, element);
        }

        public string French
        {
            get { return m_French; }
            set { m_French = value; }
        }

        public string English
        {
            get { return m_English; }
            set { m_English = value; }
        }

        public string German
        {
            get { return m_German; }
            set { m_German = value; }
        }

        public string Italian
        {
            get { return m_Italian; }
            set { m_Italian = value; }
        }

        public string Spanish
        {
            get { return m_Spanish; }
            set { m_Spanish = value; }
        }

        /// <summary>
        /// Both Accept overloads dispatch to the TranslatedString overload of the visitor or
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
