/*
 * Holds a translated string literal, of which only the French text is used. Evaluate returns that
 * text directly, possibly null. GetAngularExpression writes it as a single-quoted client string
 * with ' and " escaped. The TranslatedString value is read from the "Value" entry and re-parented
 * under this node in SetParent, and the Accept overloads dispatch to the
 * TranslatedStringExpression case.
 */
using Forms.Module.Common.Model;
using System;
using System.Collections.Generic;
using System.Text;

namespace Forms.Module.Common.Entities
{
    public sealed class TranslatedStringExpression : Expression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // Value must be set; a missing French text is returned as null.
            return Value.French;
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            // Without French text the builder gets nothing for this node, not even an empty string
            // literal.
            if (Value.French == null)
                return;
            builder.Append("'");
            // For example, l'eau becomes 'l\'eau' and say "hi" becomes 'say \"hi\"'.
            builder.Append(Value.French.Replace("'", "\\\'").Replace("\"", "\\\""));
            builder.Append("'");
        }

        private TranslatedString m_Value;

        public override ExpressionType Type => ExpressionType.TranslatedString;

        internal TranslatedStringExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        #region Outils de lecture/écriture

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // Keeps the owned TranslatedString's parent pointing at this expression; this step is
            // skipped while no value is set.
            if (m_Value != null) m_Value.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, System.Xml.XmlElement element)
        {
            m_Value = ReadEntity<TranslatedString>(this, entities, element, "Value", null);
            base.ReadData(entities, element);
        }

        #endregion

        public TranslatedString Value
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
