/*
 * Resolves member access: a left expression followed by a right identifier naming a field, a
 * nomenclature title or an insert type. On the server, Evaluate picks the lookup from the runtime
 * type of the left value. For the client, GetAngularExpression builds a property path shaped by
 * the field kind and by the left operand's declared Type. Type is taken from the right identifier,
 * and StackFields flattens a chain of dots into the fields it passes through.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Forms.Module.Common.Insert;
using Forms.Module.Common.Model;
using Forms.Module.Common.Nomenclature;

namespace Forms.Module.Common.Entities
{
    public sealed class DotExpression : BinaryExpression
    {
        /// <summary>
        /// Only the left side is walked. The right identifier's field is not added here.
        /// </summary>
        public override void GetReferencedFields(List<ModelField> fields)
        {
            LeftOperand.GetReferencedFields(fields);
        }

        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                object left = LeftOperand.Evaluate(context, model);

                // The type tests run in order, and each branch answers only the identifiers that
                // fit it. Any other pairing falls through to the null below.
                if (left is NomenclatureItemBase)
                {
                    if (RightOperand is FieldIdentifier)
                        return (left as NomenclatureItemBase).GetFieldValue(((RightOperand as FieldIdentifier).Field.FilteredName));
                    if (RightOperand is NomenclatureTitleIdentifier)
                        return (left as NomenclatureItemBase).Title;
                }
                else if (left is InsertItemBase)
                {
                    if (RightOperand is FieldIdentifier)
                        return (left as InsertItemBase).GetFieldValue((RightOperand as FieldIdentifier).Field.FilteredName);
                    if (RightOperand is InsertTypeIdentifier)
                        return (left as InsertItemBase).Type;
                }
                else if (left is ModelEditorBase)
                {
                    // If GetField gives null, reading ExpressionValue throws and the catch returns
                    // null.
                    if (RightOperand is FieldIdentifier)
                        return (left as ModelEditorBase).GetField((RightOperand as FieldIdentifier).Field.FilteredName).ExpressionValue;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            // Title and type identifiers get fixed suffixes. A right operand of any other kind
            // appends nothing at all.
            if (RightOperand is NomenclatureTitleIdentifier)
            {
                LeftOperand.GetAngularExpression(builder);
                builder.Append(".$title");
            }
            else if (RightOperand is InsertTypeIdentifier)
            {
                LeftOperand.GetAngularExpression(builder);
                builder.Append(".model.$type");
            }
            else if (RightOperand is FieldIdentifier)
            {
                ModelField field = ((RightOperand as FieldIdentifier).Field);

                // Nomenclature fields are wrapped in fm_ex_nomenclature_item with the
                // nomenclature's formatted Id. .model is inserted only when the left is an insert
                // item, giving fm_ex_nomenclature_item('<id>', <left>.model.<field>.value) in that
                // case and <left>.<field>.value inside the call otherwise.
                if (field is NomenclatureModelField)
                {
                    builder.Append("fm_ex_nomenclature_item('");
                    builder.Append(Contracts.Convention.FormatGuid(((NomenclatureModelField) field).Nomenclature.Id));
                    builder.Append("', ");

                    LeftOperand.GetAngularExpression(builder);
                    if (LeftOperand.Type == ExpressionType.InsertItem)
                    {
                        builder.Append(".model");
                    }
                    builder.Append(".");
                    builder.Append(field.FilteredName);
                    builder.Append(".value)");
                }
                else if (field is InsertModelField)
                {
                    // Insert fields give the item or item list under the left's model, so the path
                    // can be chained or indexed further. An insert field of neither kind appends
                    // nothing.
                    if (field is SingleInsertModelField)
                    {
                        LeftOperand.GetAngularExpression(builder);
                        builder.Append(".model.");
                        builder.Append(field.FilteredName);
                        builder.Append(".item");
                    }
                    else if (field is MultipleInsertModelField)
                    {
                        LeftOperand.GetAngularExpression(builder);
                        builder.Append(".model.");
                        builder.Append(field.FilteredName);
                        builder.Append(".items");
                    }
                }
                else
                {
                    // A nomenclature item holds its fields directly, while other values hold them
                    // under model. For left L and field age this gives L.age.value or
                    // L.model.age.value.
                    if (LeftOperand.Type == ExpressionType.NomenclatureItem)
                    {
                        LeftOperand.GetAngularExpression(builder);
                        builder.Append(".");
                        builder.Append(field.FilteredName);
                        builder.Append(".value");
                    }
                    else
                    {
                        LeftOperand.GetAngularExpression(builder);
                        builder.Append(".model.");
                        builder.Append(field.FilteredName);
                        builder.Append(".value");
                    }
                }
            }
        }
        
        public override ExpressionType Type => RightOperand.Type;

        /// <summary>
        /// Builds a stack running from the last identifier back to the root model field, so popping
        /// yields root first. For (a.b).c with a a ModelFieldExpression, it pushes c, b, a and pops
        /// a, b, c.
        /// </summary>
        private Stack<ModelField> StackFields()
        {
            try
            {
                Stack<ModelField> fields = new Stack<ModelField>();
                // If the right operand is not a field identifier, nothing is pushed for it.
                if (RightOperand is FieldIdentifier) fields.Push((RightOperand as FieldIdentifier).Field);

                if (LeftOperand is ModelFieldExpression)
                {
                    fields.Push((LeftOperand as ModelFieldExpression).Field);
                    return fields;
                }

                // A link that is neither a dot nor a model field makes a cast give null, as does a
                // right operand that is not a field identifier. The next dereference then throws
                // and the method returns null.
                DotExpression leftExpr = LeftOperand as DotExpression;
		
                bool end = false;
                while (!end)
                {
                    fields.Push((leftExpr.RightOperand as FieldIdentifier).Field);
                    ModelFieldExpression modelFieldExpr = leftExpr.LeftOperand as ModelFieldExpression;
                    if (modelFieldExpr == null)
                    {
                        leftExpr = (leftExpr.LeftOperand as DotExpression);
                    }
                    else
                    {
                        end = true;
                        fields.Push(modelFieldExpr.Field);
                    }
                }

                return fields;
            }
            catch
            {
                return null;
            }
        }

        internal DotExpression(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);
		}

		internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
		{
			base.ReadData(entities, element);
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
