/*
 * Holds a fixed date literal in a form expression. ReadData loads the date from the "Value" entry
 * of the XML element, and Evaluate returns it as is. GetAngularExpression writes it into the
 * client expression through Convention.FromDateTime, so both sides work from the same stored
 * value. The Accept overloads dispatch to the DateExpression case of visitors and switches.
 */
using Forms.Module.Common.Model;
using System;
using System.Collections.Generic;
using System.Text;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    public sealed class DateExpression : Expression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // Returned boxed as a DateTime, including any time part stored in Value.
            return Value;
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            // The client text is whatever Convention.FromDateTime produces for the stored value.
            builder.Append(Convention.FromDateTime(Value));
        }

        /// <summary>
        /// Equals DateTime.MinValue, the default of a DateTime field, until ReadData or the setter
        /// assigns it.
        /// </summary>
        private DateTime m_Value;

        public override ExpressionType Type => ExpressionType.Date;

        internal DateExpression(Dictionary<Guid, Entity> entities, Guid id)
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
            m_Value = ReadDate(this, entities, element, "Value", DateTime.MinValue);
            base.ReadData(entities, element);
        }

        #endregion

        public DateTime Value
        {
            get
            {
                return m_Value;
            }

            set
            {
                m_Value = value;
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
