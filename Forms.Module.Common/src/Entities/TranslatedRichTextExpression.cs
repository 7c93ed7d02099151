/*
 * Holds a translated rich-text literal, of which only the French text is used. Evaluate returns
 * that text as HTML, and GetAngularExpression writes the same HTML as a single-quoted client
 * string with quotes escaped. The value belongs to this node: SetParent re-parents it under this
 * expression, and ReadData loads it from the "Value" entry. The Accept overloads dispatch to the
 * TranslatedRichTextExpression case.
 */
using Forms.Module.Common.Model;
using System;
using System.Collections.Generic;
using System.Text;

namespace Forms.Module.Common.Entities
{
    public sealed class TranslatedRichTextExpression : Expression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // Value itself must be set; only a missing French text gives null.
            if (Value.French == null)
                return null;
            return Value.French.ToHtml();
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            // With no French text nothing is appended, leaving the builder unchanged for this
            // node.
            if (Value.French == null)
                return;
            builder.Append("'");
            // A backslash goes before each ' and ", so HTML such as <p class="x">l'eau</p> becomes
            // <p class=\"x\">l\'eau</p> inside the quotes.
            builder.Append(Value.French.ToHtml().Replace("'", "\\\'").Replace("\"", "\\\""));
            builder.Append("'");
        }

        private TranslatedRichText m_Value;

        public override ExpressionType Type => ExpressionType.TranslatedRichText;

        internal TranslatedRichTextExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        #region Outils de lecture/écriture

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // The null check lets SetParent run before any value has been assigned.
            if (m_Value != null) m_Value.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, System.Xml.XmlElement element)
        {
            m_Value = ReadEntity<TranslatedRichText>(this, entities, element, "Value", null);
            base.ReadData(entities, element);
        }

        #endregion

        public TranslatedRichText Value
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
