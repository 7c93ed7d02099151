/*
 * Wraps a form item field so that == and != on it build query conditions instead of returning
 * bool. The wrapped field is always the left operand, as a FormItemFieldExpression, inside an
 * EqualCondition or NotEqualCondition. The right operand can be a bool literal, another boolean
 * form item field, or a boolean model field that is looked up by its id.
 */
using Forms.Module.Contracts;
using Forms.Module.Contracts.Query;

namespace Forms.Module.Common.Query
{
	public class BooleanFormItemField : ContextFormItemField
	{
		public BooleanFormItemField(FormItemField itemField)
			: base(itemField)
		{ 
		}

		/// <summary>
		/// Writing field == true gives back a condition object, not a comparison result. Writing
		/// true == field does not compile, because only this operand order is declared.
		/// </summary>
		public static Condition operator ==(BooleanFormItemField field, bool value)
		{
			return new EqualCondition(
				new FormItemFieldExpression(field.ItemField),
				new BooleanExpression(value));
		}

        public static Condition operator ==(BooleanFormItemField field, BooleanFormItemField field2)
        {
            return new EqualCondition(
                new FormItemFieldExpression(field.ItemField),
                new FormItemFieldExpression(field2.ItemField));
        }

        /// <summary>
        /// The model side is looked up on every call: the id goes to QueryableModelField.GetField,
        /// GetAncestor then gives the owning Model, and both values feed the ModelFieldExpression.
        /// </summary>
        public static Condition operator ==(BooleanFormItemField field, BooleanModelField field2)
        {
            var modelField = QueryableModelField.GetField(field2.Id);
            var model = modelField.GetAncestor<Common.Entities.Model>();

            return new EqualCondition(
                new FormItemFieldExpression(field.ItemField),
                new ModelFieldExpression(model, modelField));
        }

		public static Condition operator !=(BooleanFormItemField field, bool value)
		{
			return new NotEqualCondition(
				new FormItemFieldExpression(field.ItemField),
				new BooleanExpression(value));
		}

        public static Condition operator !=(BooleanFormItemField field, BooleanFormItemField field2)
        {
            return new NotEqualCondition(
                new FormItemFieldExpression(field.ItemField),
                new FormItemFieldExpression(field2.ItemField));
        }

        public static Condition operator !=(BooleanFormItemField field, BooleanModelField field2)
        {
            var modelField = QueryableModelField.GetField(field2.Id);
            var model = modelField.GetAncestor<Common.Entities.Model>();

            return new NotEqualCondition(
                new FormItemFieldExpression(field.ItemField),
                new ModelFieldExpression(model, modelField));
        }

    }
}
