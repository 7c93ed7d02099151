/*
 * Abstract base for module items that adds a Name and an Annotation to Entity. Both are loaded
 * from the XML element and set to an empty string when missing. The item has no children, so
 * SetParent only forwards to the base.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Represents an item, which can be a folder, a form, a letter or a nomenclature reference
    /// </summary>
    public abstract class ModuleItem : Entity
    {
        private string m_Name;
        private string m_Annotation;

        internal ModuleItem(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Both strings default to empty, so they are non-null after loading unless a setter
            // assigns null.
            m_Name = Entity.ReadString(this, entities, element, "Name", string.Empty);
            m_Annotation = Entity.ReadString(this, entities, element, "Annotation", string.Empty);
            base.ReadData(entities, element);
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Annotation
        {
            get { return m_Annotation; }
            set { m_Annotation = value; }
        }
    }
}
