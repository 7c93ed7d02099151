using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente une référence à un <see cref="Insert"/> pour les informations autres que Nom et Description
    /// </summary>
    public sealed class InsertReference : Entity
    {
        private Insert m_Insert;

        internal InsertReference(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Insert is resolved through the shared entities map, so it is the same instance other
            // holders point to, or null when absent.
            m_Insert = ReadEntity<Insert>(this, entities, element, "Insert", null);

            // The referenced Insert is not re-parented in SetParent, because this reference does
            // not own it.
            base.ReadData(entities, element);
        }

        /// <summary>
        /// Obtient ou définit l'insert
        /// </summary>
        public Insert Insert
        {
            // May be null when the XML names no insert; callers must check before use.
            get { return m_Insert; }
            set { m_Insert = value; }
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
