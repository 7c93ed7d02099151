/*
 * Abstract base for entities that own an array of ModelField children. ReadData loads them from
 * the "Fields" key, and SetParent later points each one back at this container.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente un conteneur de champs formulaire
    /// </summary>
    public abstract class ModelFieldContainer : Entity
    {
        private ModelField[] m_Fields;

        internal ModelFieldContainer(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            // m_Fields must be non-null here. ReadData passes an empty array as its default, but a
            // null assigned through Fields would make this loop throw.
            foreach (var _Entity in m_Fields)
                _Entity.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Fields = ReadEntities<ModelField>(this, entities, element, "Fields", new ModelField[0]);

            base.ReadData(entities, element);
        }

        public ModelField[] Fields
        {
            get { return m_Fields; }
            set { m_Fields = value; }
        }
    }
}
