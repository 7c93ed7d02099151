/*
 * Turns a value into display text in one of three date-time layouts chosen by Format. Value is the
 * single child expression: ReadData loads it and Format from the XML element, and SetParent links
 * it back to this node. GetReferencedFields passes the field search down to it, and Evaluate and
 * GetAngularExpression evaluate or render it before formatting. Any failure during evaluation
 * yields null instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class FormatDateTimeExpression : Expression
    {
        private Expression m_Value;
        private DateTimeFormat m_Format;

        public override void GetReferencedFields(List<ModelField> fields)
        {
            Value.GetReferencedFields(fields);
        }

        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                // An empty operand gives null rather than the formatted DateTime.MinValue that
                // Convert.ToDateTime makes of it.
                object value = Value.Evaluate(context, model);
                if (value == null) return null;
                // Convert.ToDateTime passes a DateTime through and parses strings with the current
                // culture; a value it cannot convert throws, and the catch returns null.
                DateTime dt = Convert.ToDateTime(value);
                // Each layout follows the current culture; ShortDateTime and any other member fall
                // to the default branch, whose "g" pattern is the short date followed by the short
                // time.
                switch (Format)
                {
                    case DateTimeFormat.ShortTime:
                        return dt.ToShortTimeString();
                    case DateTimeFormat.ShortDate:
                        return dt.ToShortDateString();
                    default:
                        return dt.ToString("g");
                }
            }
            catch
            {
                return null;
            }
        }

        public override void GetAngularExpression(System.Text.StringBuilder builder)
        {
            builder.Append("fm_ex_formatdatetime(");
            Value.GetAngularExpression(builder);
            builder.Append(", '");
            // Writes the enum member name as a quoted string, e.g. 'ShortDate', so the client side
            // picks the layout by name.
            builder.Append(Format.ToString());
            builder.Append("')");
        }

        public override ExpressionType Type
        {
            get
            {
                // A string whatever type Value has.
                return ExpressionType.String;
            }
        }

        internal FormatDateTimeExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // The child is re-parented only when m_Value holds an expression, since nothing
            // guarantees one was read or assigned.
            if (m_Value != null) m_Value.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            this.m_Value = Entity.ReadEntity<Expression>(this, entities, element, "Value", null);
            // When no Format value is read, the layout falls back to ShortDateTime.
            this.m_Format = Entity.ReadEnum<DateTimeFormat>(this, entities, element, "Format", DateTimeFormat.ShortDateTime);
            base.ReadData(entities, element);
        }

        public Expression Value
        {
            get
            {
                return this.m_Value;
            }
            set
            {
                this.m_Value = value;
            }
        }

        public DateTimeFormat Format
        {
            get
            {
                return this.m_Format;
            }
            set
            {
                this.m_Format = value;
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
