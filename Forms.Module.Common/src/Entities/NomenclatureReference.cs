using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente une référence à un champs <see cref="Nomenclature"/> pour les informations autres que Nom et Description
    /// </summary>
    public sealed class NomenclatureReference : Entity
    {
        private Nomenclature m_Nomenclature;

        internal NomenclatureReference(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Nomenclature = ReadEntity<Nomenclature>(this, entities, element, "Nomenclature", null);

            base.ReadData(entities, element);
        }

        /// <summary>
        /// Obtient ou définit le champs nomenclature
        /// </summary>
        public Nomenclature Nomenclature
        {
            get { return m_Nomenclature; }
            set { m_Nomenclature = value; }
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
