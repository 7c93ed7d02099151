/*
 * Abstract base entity for external files that adds only a Name, read from the element's "Name"
 * entry and set to an empty string when that entry is absent.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    public abstract class ExternalFile : Entity
    {
        private string m_Name;

        internal ExternalFile(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Own data is read before base.ReadData, the same order the other entities here use.
            m_Name = Entity.ReadString(this, entities, element, "Name", string.Empty);
            base.ReadData(entities, element);
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
    }
}
