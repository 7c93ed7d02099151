/*
 * Adds query operators to a date-valued form item field. Each of ==, !=, <, <=, > and >= is
 * declared for three right-hand operands: a DateTime literal wrapped in a DateExpression, a date
 * model field, or another date form item field. The wrapped field always lands on the left as a
 * FormItemFieldExpression, so field < cutoff builds a LesserThanCondition of field and cutoff,
 * meaning the field value is earlier than cutoff. Nothing is evaluated here; each operator only
 * returns a Condition node. C# requires these operators in pairs, which is why each < has a
 * matching >, each <= a matching >=, and == a matching !=.
 */
using System;
using Forms.Module.Contracts;
using Forms.Module.Contracts.Query;

namespace Forms.Module.Common.Query
{
    public class DateFormItemField : ContextFormItemField
    {
        public DateFormItemField(FormItemField itemField)
            : base(itemField)
        {
        }

        /// <summary>
        /// Passing null as the field throws a NullReferenceException when ItemField is read, before
        /// any condition is built.
        /// </summary>
        public static Condition operator ==(DateFormItemField field, DateTime value)
        {
            return new EqualCondition(
                new FormItemFieldExpression(field.ItemField),
                new DateExpression(value));
        }

        /// <summary>
        /// Unlike the boolean operators, the model side here is built by
        /// QueryableModelField.GetExpression from the field found by id, without fetching the
        /// owning Model in this class.
        /// </summary>
        public static Condition operator ==(DateFormItemField field, DateModelField field2)
        {
            var modelField = QueryableModelField.GetField(field2.Id);

            return new EqualCondition(
                new FormItemFieldExpression(field.ItemField),
                QueryableModelField.GetExpression(modelField));
        }

        public static Condition operator ==(DateFormItemField field, DateFormItemField field2)
        {
            return new EqualCondition(
                new FormItemFieldExpression(field.ItemField),
                new FormItemFieldExpression(field2.ItemField));
        }

        public static Condition operator !=(DateFormItemField field, DateTime value)
        {
            return new NotEqualCondition(
                new FormItemFieldExpression(field.ItemField),
                new DateExpression(value));
        }

        public static Condition operator !=(DateFormItemField field, DateModelField field2)
        {
            var modelField = QueryableModelField.GetField(field2.Id);

            return new NotEqualCondition(
                new FormItemFieldExpression(field.ItemField),
                QueryableModelField.GetExpression(modelField));
        }

        public static Condition operator !=(DateFormItemField field, DateFormItemField field2)
        {
            return new NotEqualCondition(
                new FormItemFieldExpression(field.ItemField),
                new FormItemFieldExpression(field2.ItemField));
        }

        /// <summary>
        /// The literal must be on the right. cutoff &gt;= field does not compile, so a reversed
        /// comparison has to be written with the opposite operator, as field &lt;= cutoff.
        /// </summary>
        public static Condition operator <=(DateFormItemField field, DateTime value)
        {
            return new LesserThanOrEqualCondition(
                new FormItemFieldExpression(field.ItemField),
                new DateExpression(value));
        }

        /// <summary>
        /// This test is strict: a field value equal to the literal fails it but passes the &lt;=
        /// overload above.
        /// </summary>
        public static Condition operator <(DateFormItemField field, DateTime value)
        {
            return new LesserThanCondition(
                new FormItemFieldExpression(field.ItemField),
                new DateExpression(value));
        }

        public static Condition operator >=(DateFormItemField field, DateTime value)
        {
            return new GreaterThanOrEqualCondition(
                    new FormItemFieldExpression(field.ItemField),
                    new DateExpression(value));
        }

        public static Condition operator >(DateFormItemField field, DateTime value)
        {
            return new GreaterThanCondition(
                    new FormItemFieldExpression(field.ItemField),
                    new DateExpression(value));
        }

        /// <summary>
        /// Each model-field comparison looks up the id on every call, so building the same
        /// condition twice does the lookup twice.
        /// </summary>
        public static Condition operator <=(DateFormItemField field, DateModelField field2)
        {
            var modelField = QueryableModelField.GetField(field2.Id);

            return new LesserThanOrEqualCondition(
                new FormItemFieldExpression(field.ItemField),
                QueryableModelField.GetExpression(modelField));
        }

        public static Condition operator <(DateFormItemField field, DateModelField field2)
        {
            var modelField = QueryableModelField.GetField(field2.Id);

            return new LesserThanCondition(
                    new FormItemFieldExpression(field.ItemField),
                    QueryableModelField.GetExpression(modelField));
        }

        public static Condition operator >=(DateFormItemField field, DateModelField field2)
        {
            var modelField = QueryableModelField.GetField(field2.Id);

            return new GreaterThanOrEqualCondition(
                    new FormItemFieldExpression(field.ItemField),
                    QueryableModelField.GetExpression(modelField));
        }

        public static Condition operator >(DateFormItemField field, DateModelField field2)
        {
            var modelField = QueryableModelField.GetField(field2.Id);

            return new GreaterThanCondition(
                    new FormItemFieldExpression(field.ItemField),
                    QueryableModelField.GetExpression(modelField));
        }




        /// <summary>
        /// Both sides are form item fields, and the first operand stays on the left. So a &lt; b
        /// builds a LesserThanCondition, while b &gt; a builds a GreaterThanCondition with the
        /// sides swapped.
        /// </summary>
        public static Condition operator <=(DateFormItemField field, DateFormItemField field2)
        {
            return new LesserThanOrEqualCondition(
                new FormItemFieldExpression(field.ItemField),
                new FormItemFieldExpression(field2.ItemField));
        }

        public static Condition operator <(DateFormItemField field, DateFormItemField field2)
        {
            return new LesserThanCondition(
                    new FormItemFieldExpression(field.ItemField),
                    new FormItemFieldExpression(field2.ItemField));
        }

        public static Condition operator >=(DateFormItemField field, DateFormItemField field2)
        {
            return new GreaterThanOrEqualCondition(
                    new FormItemFieldExpression(field.ItemField),
                    new FormItemFieldExpression(field2.ItemField));
        }

        /// <summary>
        /// Each call returns a new GreaterThanCondition, so separate calls never hand back the same
        /// condition object.
        /// </summary>
        public static Condition operator >(DateFormItemField field, DateFormItemField field2)
        {
            return new GreaterThanCondition(
                    new FormItemFieldExpression(field.ItemField),
                    new FormItemFieldExpression(field2.ItemField));
        }
    }
}
