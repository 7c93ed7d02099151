/*
 * Turns a practician id produced by the operand into a display label in the chosen
 * PracticianLabelFormat. The server asks the edition context for the label. The client calls
 * fm_ex_get_practician_label with the operand's client code and the format's enum name in quotes.
 * When the loaded element omits the format, it defaults to LastNameFirstName.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class GetLabelFromPracticianIdExpression : UnaryExpression
    {
        private PracticianLabelFormat m_PracticianLabelFormat;

        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                // The cast unboxes, so only a boxed int is accepted. A long, decimal, string or
                // null throws, and the catch returns null, as it does for any failure inside
                // GetPracticianLabel.
                int practicianId = (int) Operand.Evaluate(context, model);
                return context.GetPracticianLabel(practicianId, PracticianLabelFormat);
            }
            catch
            {
                return null;
            }
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            builder.Append("fm_ex_get_practician_label(");
            builder.Append(Operand.GetAngularExpression());
            builder.Append(", '");
            // Quoting the enum name, such as 'LastNameFirstName', passes the format to the client
            // as a string.
            builder.Append(PracticianLabelFormat.ToString());
            builder.Append("')");
        }

        public override ExpressionType Type => ExpressionType.String;
        
        internal GetLabelFromPracticianIdExpression(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);
		}

		internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
		{
            // The format is read before the base data and falls back to LastNameFirstName.
            m_PracticianLabelFormat = ReadEnum<PracticianLabelFormat>(this, entities, element, "PracticianLabelFormat", PracticianLabelFormat.LastNameFirstName);
			base.ReadData(entities, element);
		}

        public PracticianLabelFormat PracticianLabelFormat
        {
            get
            {
                return m_PracticianLabelFormat;
            }
            set
            {
                m_PracticianLabelFormat = value;
            }
        }

		public override void Accept(Entities.IEntityVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override T Accept<T>(IEntitySwitch<T> s)
		{
			return s.Get(this);
		}

		public override void Accept(Entities.IExpressionVisitor visitor)
		{
			visitor.Visit(this);
		}

        public override T Accept<T>(IExpressionSwitch<T> s)
		{
			return s.Get(this);
		}
    }
}
