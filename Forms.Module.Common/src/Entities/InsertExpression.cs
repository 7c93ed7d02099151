/*
 * Refers to an Insert entity and evaluates to the name of that insert's model, typed InsertType.
 * ReadData resolves the "Insert" reference, and Evaluate returns Insert.Model.Name.
 * GetAngularExpression writes the same name as a quoted client string, so both sides produce the
 * same name. The Accept overloads dispatch to the InsertExpression case.
 */
using Forms.Module.Common.Model;
using System;
using System.Collections.Generic;
using System.Text;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    public sealed class InsertExpression : Expression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // Insert and its Model must both be set, or this throws a NullReferenceException.
            return Insert.Model.Name;
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            // A model named Address yields 'Address' in the client expression.
            builder.Append(string.Format("'{0}'", Insert.Model.Name));
        }

        private Insert m_Insert;

        public override ExpressionType Type => ExpressionType.InsertType;

        internal InsertExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        #region Outils de lecture/écriture

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, System.Xml.XmlElement element)
        {
            m_Insert = ReadEntity<Insert>(this, entities, element, "Insert", null);
            base.ReadData(entities, element);
        }

        #endregion

        public Insert Insert
        {
            get
            {
                return m_Insert;
            }

            set
            {
                m_Insert = value;
            }
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IExpressionVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IExpressionSwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
