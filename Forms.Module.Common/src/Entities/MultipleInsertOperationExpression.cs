/*
 * Abstract base for expressions that operate on a multi-insert. It reads an expression yielding
 * the multi-insert and a ModelField to act on. Only the expression is attached as a child in
 * SetParent; the field is kept as a plain reference.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Expressions pour les opérations de multi-inserts
    /// </summary>
    public abstract class MultipleInsertOperationExpression : Expression
    {
        private Expression m_MultipleInsert;
        private ModelField m_Field;

        internal MultipleInsertOperationExpression(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            // m_Field is not reparented here, only the MultipleInsert expression. Both may be null
            // after ReadData, so the check guards the call.
            if (m_MultipleInsert != null)
                m_MultipleInsert.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Both entries default to null when absent from the XML, leaving MultipleInsert and
            // Field unset.
            m_MultipleInsert = ReadEntity<Expression>(this, entities, element, "MultipleInsert", null);
            m_Field = ReadEntity<ModelField>(this, entities, element, "Field", null);
            base.ReadData(entities, element);
        }

        /// <summary>
        /// Obtient ou définit une expression retournant un multi-insert
        /// </summary>
        public Expression MultipleInsert
        {
            get { return m_MultipleInsert; }
            set { m_MultipleInsert = value; }
        }

        /// <summary>
        /// Obtient ou définit une ModelField du multi-insert
        /// </summary>
        public ModelField Field
        {
            get { return m_Field; }
            set { m_Field = value; }
        }
    }
}
