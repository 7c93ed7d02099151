/*
 * An abstract module item that owns one Model and an array of Views. It reads both from XML and
 * points them back to itself as their parent whenever its own parent is set. It also acts as the
 * model scope and the views container for those children.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    public abstract class Document : ModuleItem, IModelScope, IViewsContainer
    {
        Model m_Model;
        View[] m_Views;

        public Model GetModel() { return this.Model; }
        IEnumerable<View> IViewsContainer.Views { get { return Views; } }

        internal Document(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id) { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_Model != null) m_Model.SetParent(this);
            // The array is iterated without a null check, so Views must not be null when SetParent
            // runs.
            foreach (var item in m_Views) item.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // The children are read before base.ReadData, so they are already present when the
            // base class finishes loading.
            m_Model = ReadEntity(this, entities, element, "Model", (Model)null);
            m_Views = ReadEntities(this, entities, element, "Views", new View[0]);
            base.ReadData(entities, element);
        }

        public Model Model
        {
            get { return m_Model; }
            set { m_Model = value; }
        }

        public View[] Views
        {
            get { return m_Views; }
            set { m_Views = value; }
        }
    }
}
