/*
 * A string expression that takes part of a string, starting at From. The optional To is used as a
 * length on both server and client. Evaluate converts From and To through decimal to int and calls
 * String.Substring. GetAngularExpression writes JavaScript substr with the same arguments, and
 * both read the second argument as a number of characters. GetReferencedFields collects fields
 * from all children that are present.
 */
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;
using System.Text;

namespace Forms.Module.Common.Entities
{
    public sealed class SubstringExpression : Expression
    {
        #region Fields

        private Expression m_StringValue;
        private Expression m_From;
        private Expression m_To;

        #endregion

        #region Methods

        /// <summary>
        /// StringValue and From are dereferenced directly and must be set; only To may be null.
        /// </summary>
        public override void GetReferencedFields(List<ModelField> fields)
        {
            StringValue.GetReferencedFields(fields);
            From.GetReferencedFields(fields);
            if (To != null)
            {
                To.GetReferencedFields(fields);
            }
        }

        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // The cast accepts a string or null. Any other value type throws, and this method has
            // no catch.
            var substringValue = (string)StringValue.Evaluate(context, model);

            // A null or empty string gives an empty string without evaluating From or To.
            if (!string.IsNullOrEmpty(substringValue))
            {
                // The cast truncates toward zero, so a From of 2.7 becomes 2.
                var from = (int)System.Convert.ToDecimal(From.Evaluate(context, model));
                if (To != null)
                {
                    var to = (int)System.Convert.ToDecimal(To.Evaluate(context, model));
                    // For "abcdef" with From 1 and To 3 the result is "bcd". If from + to is
                    // greater than the length, ArgumentOutOfRangeException propagates to the
                    // caller.
                    return substringValue.Substring(from, to);
                }
                else
                {
                    // For "abcdef" with From 2 the result is "cdef".
                    return substringValue.Substring(from);
                }
            }
            else
            {
                return string.Empty;
            }
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            StringValue.GetAngularExpression(builder);
            // Produces, for example, x.substr(1, 3), or x.substr(1) when To is absent.
            builder.Append(".substr(");
            From.GetAngularExpression(builder);
            if (To != null)
            {
                builder.Append(", ");
                To.GetAngularExpression(builder);
            }
            builder.Append(")");
        }

        #endregion

        #region Properties

        public override ExpressionType Type
        {
            get { return ExpressionType.String; }
        }

        #endregion

        internal SubstringExpression(Dictionary<System.Guid, Entity> entities, System.Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_StringValue != null)
            {
                m_StringValue.SetParent(this);
            }
            if (m_From != null)
            {
                m_From.SetParent(this);
            }
            if (m_To != null)
            {
                m_To.SetParent(this);
            }
        }

        internal override void ReadData(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Xml.XmlElement element)
        {
            m_StringValue = ReadEntity<Expression>(this, entities, element, "StringValue", null);
            m_From = ReadEntity<Expression>(this, entities, element, "From", null);
            m_To = ReadEntity<Expression>(this, entities, element, "To", null);
            base.ReadData(entities, element);
        }

        public Expression StringValue
        {
            get { return m_StringValue; }
            set { m_StringValue = value; }
        }

        public Expression From
        {
            get { return m_From; }
            set { m_From = value; }
        }

        public Expression To
        {
            get { return m_To; }
            set { m_To = value; }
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
