/*
 * Reads one field of the current model by its FilteredName; this is the root from which
 * member-access chains start. Evaluate returns the field editor's ExpressionValue.
 * GetAngularExpression writes a path under data.model whose shape depends on whether the field is
 * a nomenclature, an insert or a plain field. Type comes from ModelFieldExpressionType for that
 * field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class ModelFieldExpression : Expression
    {
        private ModelField m_Field;

        public override void GetReferencedFields(List<ModelField> fields)
        {
            Field.GetReferencedFields(fields);
        }

        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                // A field that is not found gives null through the null-conditional.
                ModelFieldEditorBase field = model.GetField(Field.FilteredName);
                return field?.ExpressionValue;
            }
            catch (Exception e)
            {
                // Other failures are logged with the field's name before returning null. The
                // sibling expressions fail silently instead.
                model.ModuleAPI.LoggerService.Error(new Contracts.Services.Logger.LogOptions
                {
                    Exception = e,
                    Message = "Erreur lors de l'évaluation du champ " + Field.FilteredName
                });
                return null;
            }
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            // Nomenclature fields are wrapped so the client receives the item. A field named x
            // gives fm_ex_nomenclature_item('<formatted id>', data.model.x.value).
            if (Field is NomenclatureModelField)
            {
                Nomenclature nomenclature = (Field as NomenclatureModelField)?.Nomenclature;

                builder.Append("fm_ex_nomenclature_item('");
                builder.Append(Contracts.Convention.FormatGuid(nomenclature.Id));
                builder.Append("', ");

                builder.Append("data.model.");
                builder.Append(Field.FilteredName);
                builder.Append(".value");

                builder.Append(")");
            }
            else if (Field is InsertModelField)
            {
                // Insert fields end in .item or .items instead of .value. An insert field that is
                // neither single nor multiple yields just data.model.x.
                builder.Append("data.model.");
                builder.Append(Field.FilteredName);

                if (Field is SingleInsertModelField)
                    builder.Append(".item");
                else if (Field is MultipleInsertModelField) builder.Append(".items");
            }
            else
            {
                // Any other field reads its plain value, as in data.model.x.value.
                builder.Append("data.model.");
                builder.Append(Field.FilteredName);
                builder.Append(".value");
            }
        }
        
        public override ExpressionType Type => ModelFieldExpressionType.GetType(Field);

        internal ModelFieldExpression(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);
		}

		internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
		{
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
