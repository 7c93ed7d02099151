/*
 * Gives a date-valued letter item field the same query operators that DateFormItemField gives form
 * item fields, but wraps the field in a LetterItemFieldExpression instead. ItemField comes from
 * the ContextLetterItemField base. Each of ==, !=, <, <=, > and >= has three overloads, taking a
 * DateTime literal, a date model field, or another date letter item field as the right operand.
 * The letter field is always the left operand of the result, and every call builds a new condition
 * without evaluating anything.
 */
using System;
using Forms.Module.Contracts;
using Forms.Module.Contracts.Query;

namespace Forms.Module.Common.Query
{

	public class DateLetterItemField : ContextLetterItemField
	{

		public DateLetterItemField(LetterItemField itemField)
			: base(itemField)
		{ 
		}

		/// <summary>
		/// The DateTime is passed straight to the DateExpression; this operator makes no change to
		/// its Kind or time part.
		/// </summary>
		public static Condition operator ==(DateLetterItemField field, DateTime value)
		{
			return new EqualCondition(
                new LetterItemFieldExpression(field.ItemField),
                new DateExpression(value));
		}

        /// <summary>
        /// The model field is found by id through QueryableModelField.GetField and turned into an
        /// expression by GetExpression. The DateModelField instance is read only for its Id.
        /// </summary>
        public static Condition operator ==(DateLetterItemField field, DateModelField field2)
        {
            var modelField = QueryableModelField.GetField(field2.Id);

            return new EqualCondition(
                new LetterItemFieldExpression(field.ItemField),
                QueryableModelField.GetExpression(modelField));
        }

        /// <summary>
        /// This overload compares two date letter item fields. Neither this class nor
        /// DateFormItemField declares an overload that mixes the two field kinds.
        /// </summary>
        public static Condition operator ==(DateLetterItemField field, DateLetterItemField field2)
        {
            return new EqualCondition(
                new LetterItemFieldExpression(field.ItemField),
                new LetterItemFieldExpression(field2.ItemField));
        }

		public static Condition operator !=(DateLetterItemField field, DateTime value)
		{
			return new NotEqualCondition(
                new LetterItemFieldExpression(field.ItemField),
                new DateExpression(value));
		}

        public static Condition operator !=(DateLetterItemField field, DateModelField field2)
        {
            var modelField = QueryableModelField.GetField(field2.Id);

            return new NotEqualCondition(
                new LetterItemFieldExpression(field.ItemField),
                QueryableModelField.GetExpression(modelField));
        }

        public static Condition operator !=(DateLetterItemField field, DateLetterItemField field2)
        {
            return new NotEqualCondition(
                new LetterItemFieldExpression(field.ItemField),
                new LetterItemFieldExpression(field2.ItemField));
        }

        /// <summary>
        /// DateTime literals are accepted only on the right, so value &lt;= field has no matching
        /// operator and must be written as field &gt;= value.
        /// </summary>
        public static Condition operator <=(DateLetterItemField field, DateTime value)
        {
            return new LesserThanOrEqualCondition(
                new LetterItemFieldExpression(field.ItemField),
                new DateExpression(value));
        }

        /// <summary>
        /// This is a strict less-than: equal dates are left out, unlike in the &lt;= overload.
        /// </summary>
        public static Condition operator <(DateLetterItemField field, DateTime value)
        {
            return new LesserThanCondition(
                new LetterItemFieldExpression(field.ItemField),
                new DateExpression(value));
        }

        public static Condition operator >=(DateLetterItemField field, DateTime value)
        {
            return new GreaterThanOrEqualCondition(
                    new LetterItemFieldExpression(field.ItemField),
                    new DateExpression(value));
        }

        public static Condition operator >(DateLetterItemField field, DateTime value)
        {
            return new GreaterThanCondition(
                    new LetterItemFieldExpression(field.ItemField),
                    new DateExpression(value));
        }

        /// <summary>
        /// Each model-field overload does its own GetField lookup by id. The letter field stays on
        /// the left and the model expression on the right, whatever the operator.
        /// </summary>
        public static Condition operator <=(DateLetterItemField field, DateModelField field2)
        {
            var modelField = QueryableModelField.GetField(field2.Id);

            return new LesserThanOrEqualCondition(
                new LetterItemFieldExpression(field.ItemField),
                QueryableModelField.GetExpression(modelField));
        }

        public static Condition operator <(DateLetterItemField field, DateModelField field2)
        {
            var modelField = QueryableModelField.GetField(field2.Id);

            return new LesserThanCondition(
                    new LetterItemFieldExpression(field.ItemField), 
                    QueryableModelField.GetExpression(modelField));
        }

        public static Condition operator >=(DateLetterItemField field, DateModelField field2)
        {
            var modelField = QueryableModelField.GetField(field2.Id);

            return new GreaterThanOrEqualCondition(
                    new LetterItemFieldExpression(field.ItemField),
                    QueryableModelField.GetExpression(modelField));
        }

        public static Condition operator >(DateLetterItemField field, DateModelField field2)
        {
            var modelField = QueryableModelField.GetField(field2.Id);

            return new GreaterThanCondition(
                    new LetterItemFieldExpression(field.ItemField),
                    QueryableModelField.GetExpression(modelField));
        }




        /// <summary>
        /// In field-to-field relations the first operand becomes the left expression. So a &lt;= b
        /// builds a LesserThanOrEqualCondition of a and b, while b &gt;= a builds a
        /// GreaterThanOrEqualCondition with the sides swapped.
        /// </summary>
        public static Condition operator <=(DateLetterItemField field, DateLetterItemField field2)
        {
            return new LesserThanOrEqualCondition(
                new LetterItemFieldExpression(field.ItemField), 
                new LetterItemFieldExpression(field2.ItemField));
        }

        public static Condition operator <(DateLetterItemField field, DateLetterItemField field2)
        {
            return new LesserThanCondition(
                    new LetterItemFieldExpression(field.ItemField), 
                    new LetterItemFieldExpression(field2.ItemField));
        }

        public static Condition operator >=(DateLetterItemField field, DateLetterItemField field2)
        {
            return new GreaterThanOrEqualCondition(
                    new LetterItemFieldExpression(field.ItemField),
                    new LetterItemFieldExpression(field2.ItemField));
        }

        /// <summary>
        /// Passing null for either operand throws a NullReferenceException when its ItemField is
        /// read.
        /// </summary>
        public static Condition operator >(DateLetterItemField field, DateLetterItemField field2)
        {
            return new GreaterThanCondition(
                    new LetterItemFieldExpression(field.ItemField),
                    new LetterItemFieldExpression(field2.ItemField));
        }

    }
}
