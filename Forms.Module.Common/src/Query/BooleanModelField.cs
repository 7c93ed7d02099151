/*
 * Lets a boolean model field, known only by its id, be compared in query code with == and !=,
 * where each operator produces an EqualCondition or NotEqualCondition rather than a bool. Every
 * operator first looks up the stored id through QueryableModelField.GetField, takes the owning
 * Model with GetAncestor, and puts the pair in a ModelFieldExpression on the left side. The right
 * side is a bool literal, another model field looked up the same way, or a form item field.
 * Because == is overloaded to return Condition, a reference-equality check between two instances
 * needs object.ReferenceEquals or a cast to object.
 */
using System;
using Forms.Module.Contracts;
using Forms.Module.Contracts.Query;

namespace Forms.Module.Common.Query
{
	public class BooleanModelField : QueryableModelField
	{

		public BooleanModelField(Guid id)
			: base(id)
		{ 
		}

        public static Condition operator ==(BooleanModelField field, bool value)
        {
            var modelField = QueryableModelField.GetField(field.m_id);
            var model = modelField.GetAncestor<Common.Entities.Model>();

            return new EqualCondition(
                new ModelFieldExpression(model, modelField),
                new BooleanExpression(value));
        }

        /// <summary>
        /// The two ids are looked up separately, so the sides may belong to different models, and
        /// each expression keeps its own Model.
        /// </summary>
        public static Condition operator ==(BooleanModelField field, BooleanModelField field2)
        {
            var modelField = QueryableModelField.GetField(field.m_id);
            var modelModel = modelField.GetAncestor<Common.Entities.Model>();
            var modelField2 = QueryableModelField.GetField(field2.m_id);
            var modelModel2 = modelField2.GetAncestor<Common.Entities.Model>();

            return new EqualCondition(
                new ModelFieldExpression(modelModel, modelField),
                new ModelFieldExpression(modelModel2, modelField2));
        }

        public static Condition operator ==(BooleanModelField field, BooleanFormItemField field2)
        {
            var modelField = QueryableModelField.GetField(field.m_id);
            var model = modelField.GetAncestor<Common.Entities.Model>();

            return new EqualCondition(
                new ModelFieldExpression(model, modelField),
                new FormItemFieldExpression(field2.ItemField));
        }

        public static Condition operator !=(BooleanModelField field, bool value)
        {
            var modelField = QueryableModelField.GetField(field.m_id);
            var model = modelField.GetAncestor<Common.Entities.Model>();

            return new NotEqualCondition(
                new ModelFieldExpression(model, modelField),
                new BooleanExpression(value));
        }

        public static Condition operator !=(BooleanModelField field, BooleanModelField field2)
        {
            var modelField = QueryableModelField.GetField(field.m_id);
            var modelModel = modelField.GetAncestor<Common.Entities.Model>();
            var modelField2 = QueryableModelField.GetField(field2.m_id);
            var modelModel2 = modelField2.GetAncestor<Common.Entities.Model>();

            return new NotEqualCondition(
                new ModelFieldExpression(modelModel, modelField),
                new ModelFieldExpression(modelModel2, modelField2));
        }

        /// <summary>
        /// This is the BooleanFormItemField overload with the operands swapped: here the model
        /// field becomes the left expression, so operand order decides which side of the
        /// NotEqualCondition each field takes.
        /// </summary>
        public static Condition operator !=(BooleanModelField field, BooleanFormItemField field2)
        {
            var modelField = QueryableModelField.GetField(field.m_id);
            var model = modelField.GetAncestor<Common.Entities.Model>();

            return new NotEqualCondition(
                new ModelFieldExpression(model, modelField),
                new FormItemFieldExpression(field2.ItemField));
        }
    }
}
