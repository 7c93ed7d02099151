using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente une référence à un modèle (<see cref="Model"/>) pour les informations autres que Nom et Description
    /// </summary>
    public sealed class ModelReference : Entity
    {
        private Model m_Model;

        internal ModelReference(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Model = ReadEntity<Model>(this, entities, element, "Model", null);

            base.ReadData(entities, element);
        }

        /// <summary>
        /// Obtient ou définit le modèle
        /// </summary>
        public Model Model
        {
            get { return m_Model; }
            set { m_Model = value; }
        }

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
