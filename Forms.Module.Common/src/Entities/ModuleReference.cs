/*
 * Sealed entity describing a referenced module by its URL, name, version and last update time,
 * optionally carrying the loaded Module itself. ReadData reads the four values with empty or
 * minimum defaults and reads the nested Module with a null default. SetParent links the reference
 * to its own parent and, when a Module is present, becomes that Module's parent.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Represents a reference to a module
    /// </summary>
    public sealed class ModuleReference : Entity
    {
        private string m_Url;
        private DateTime m_LastUpdate;
        private string m_Name;
        private string m_Version;
        private Module m_Module;

        internal ModuleReference(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            // Module is optional and stays null when the element has no "Module" entry, so it is
            // re-parented only when present.
            if (m_Module != null)
                m_Module.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Url = Entity.ReadString(this, entities, element, "Url", string.Empty);
            // An absent LastUpdate reads as the minimum DateTime value.
            m_LastUpdate = Entity.ReadDate(this, entities, element, "LastUpdate", DateTime.MinValue);
            m_Name = Entity.ReadString(this, entities, element, "Name", string.Empty);
            m_Version = Entity.ReadString(this, entities, element, "Version", string.Empty);
            m_Module = Entity.ReadEntity<Module>(this, entities, element, "Module", null);
            base.ReadData(entities, element);
        }

        public string Url
        {
            get { return m_Url; }
            set { m_Url = value; }
        }

        public DateTime LastUpdate
        {
            get { return m_LastUpdate; }
            set { m_LastUpdate = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }

        public Module Module
        {
            get { return m_Module; }
            set { m_Module = value; }
        }

        /// <summary>
        /// Both Accept overloads dispatch to the ModuleReference overload of the visitor or switch,
        /// so callers can handle this type without type tests.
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
