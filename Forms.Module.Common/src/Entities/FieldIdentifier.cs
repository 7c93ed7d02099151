/*
 * Names a model field as the right side of a member access and carries no value of its own.
 * DotExpression reads its Field directly, so Evaluate gives null and the client form is the
 * literal null. Type and referenced fields both come from that field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class FieldIdentifier : Identifier
    {
        private ModelField m_Field;

        public override void GetReferencedFields(List<ModelField> fields)
        {
            Field.GetReferencedFields(fields);
        }

        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            return null;
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            builder.Append("null");
        }

        public override ExpressionType Type => ModelFieldExpressionType.GetType(Field);

        internal FieldIdentifier(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);
		}

		internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
		{
            // The field is resolved from the shared entity dictionary by the Field element. It is
            // null when that element is absent.
            m_Field = ReadEntity<ModelField>(this, entities, element, "Field", null);
			base.ReadData(entities, element);
		}

        public ModelField Field
        {
            get
            {
                return m_Field;
            }
            set
            {
                m_Field = value;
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
