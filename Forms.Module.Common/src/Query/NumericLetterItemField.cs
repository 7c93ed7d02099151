/*
 * Lets numeric letter item fields be written as comparisons in C# query code, where each operator
 * returns a Condition tree instead of a bool. The field is always the left operand and is wrapped
 * in a LetterItemFieldExpression. The right operand is an int (IntegerExpression), a decimal
 * (RealExpression), a numeric model field resolved through QueryableModelField, or another letter
 * item field. In builds a set-membership condition from a list of literals.
 */
using System.Linq;
using Forms.Module.Contracts;
using Forms.Module.Contracts.Query;

namespace Forms.Module.Common.Query
{
    public abstract class NumericLetterItemField : ContextLetterItemField
    {
        public NumericLetterItemField(LetterItemField itemField)
            : base(itemField)
        {
        }

        /// <summary>
        /// Equality builds an EqualCondition. C# requires == and != to be overloaded in pairs,
        /// which is why each == form below has a matching != form. No overload takes the literal
        /// first, so write field == 5, not 5 == field.
        /// </summary>
        public static Condition operator ==(NumericLetterItemField field, int value)
        {
            return new EqualCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                new IntegerExpression(value)
                );
        }

        /// <summary>
        /// A decimal literal such as 2.5m lands here as a RealExpression. A double like 2.5 matches
        /// no overload and does not compile. A long converts implicitly to decimal but not to int,
        /// so it also lands here, while byte and short pick the int overload.
        /// </summary>
        public static Condition operator ==(NumericLetterItemField field, decimal value)
        {
            return new EqualCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                new RealExpression(value)
                );
        }

        /// <summary>
        /// The model field is looked up by its Id, and the expression comes from the resolved
        /// queryable field, not from field2 itself.
        /// </summary>
        public static Condition operator ==(NumericLetterItemField field, NumericModelField field2)
        {
            var f = QueryableModelField.GetField(field2.Id);
            return new EqualCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                QueryableModelField.GetExpression(f)
                );
        }

        /// <summary>
        /// Compares two item fields, field on the left and field2 on the right.
        /// </summary>
        public static Condition operator ==(NumericLetterItemField field, NumericLetterItemField field2)
        {
            return new EqualCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                new LetterItemFieldExpression(field2.ItemField)
                );
        }

        /// <summary>
        /// Mirrors the == overloads above with NotEqualCondition.
        /// </summary>
        public static Condition operator !=(NumericLetterItemField field, int value)
        {
            return new NotEqualCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                new IntegerExpression(value)
                );
        }

        public static Condition operator !=(NumericLetterItemField field, decimal value)
        {
            return new NotEqualCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                new RealExpression(value)
                );
        }

        /// <summary>
        /// Resolves the model field by Id in the same way as the == form.
        /// </summary>
        public static Condition operator !=(NumericLetterItemField field, NumericModelField field2)
        {
            var f = QueryableModelField.GetField(field2.Id);

            return new NotEqualCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                QueryableModelField.GetExpression(f)
                );
        }

        public static Condition operator !=(NumericLetterItemField field, NumericLetterItemField field2)
        {
            return new NotEqualCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                new LetterItemFieldExpression(field2.ItemField)
                );
        }

        /// <summary>
        /// Ordering operators follow the same scheme. For example, field &lt;= 10 gives
        /// LesserThanOrEqualCondition(item field, IntegerExpression(10)), and the compiler requires
        /// &lt;= and &gt;= to come in pairs, as it does &lt; and &gt;.
        /// </summary>
        public static Condition operator <=(NumericLetterItemField field, int value)
        {
            return new LesserThanOrEqualCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                new IntegerExpression(value)
                );
        }

        public static Condition operator <=(NumericLetterItemField field, decimal value)
        {
            return new LesserThanOrEqualCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                new RealExpression(value)
                );
        }

        /// <summary>
        /// A strict less-than against an integer literal.
        /// </summary>
        public static Condition operator <(NumericLetterItemField field, int value)
        {
            return new LesserThanCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                new IntegerExpression(value)
                );
        }

        public static Condition operator <(NumericLetterItemField field, decimal value)
        {
            return new LesserThanCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                new RealExpression(value)
                );
        }

        /// <summary>
        /// With no reversed overloads, 10 &lt;= field must be written as field &gt;= 10.
        /// </summary>
        public static Condition operator >=(NumericLetterItemField field, int value)
        {
            return new GreaterThanOrEqualCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                new IntegerExpression(value)
                );
        }

        public static Condition operator >=(NumericLetterItemField field, decimal value)
        {
            return new GreaterThanOrEqualCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                new RealExpression(value)
                );
        }

        /// <summary>
        /// Operand order matters for these asymmetric conditions: the item field is always the
        /// first constructor argument.
        /// </summary>
        public static Condition operator >(NumericLetterItemField field, int value)
        {
            return new GreaterThanCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                new IntegerExpression(value)
                );
        }

        public static Condition operator >(NumericLetterItemField field, decimal value)
        {
            return new GreaterThanCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                new RealExpression(value)
                );
        }

        /// <summary>
        /// Compares against a model field, resolved by Id and then turned into an expression, as in
        /// the equality forms.
        /// </summary>
        public static Condition operator <=(NumericLetterItemField field, NumericModelField field2)
        {
            var f = QueryableModelField.GetField(field2.Id);

            return new LesserThanOrEqualCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                QueryableModelField.GetExpression(f)
                );
        }

        public static Condition operator <(NumericLetterItemField field, NumericModelField field2)
        {
            var f = QueryableModelField.GetField(field2.Id);

            return new LesserThanCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                QueryableModelField.GetExpression(f)
                );
        }

        public static Condition operator >=(NumericLetterItemField field, NumericModelField field2)
        {
            var f = QueryableModelField.GetField(field2.Id);

            return new GreaterThanOrEqualCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                QueryableModelField.GetExpression(f)
                );
        }

        public static Condition operator >(NumericLetterItemField field, NumericModelField field2)
        {
            var f = QueryableModelField.GetField(field2.Id);

            return new GreaterThanCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                QueryableModelField.GetExpression(f)
                );
        }

        /// <summary>
        /// Compares two item fields; field2 is on the right, so a &lt;= b and b &gt;= a build
        /// different condition types over swapped operands.
        /// </summary>
        public static Condition operator <=(NumericLetterItemField field, NumericLetterItemField field2)
        {
            return new LesserThanOrEqualCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                new LetterItemFieldExpression(field2.ItemField)
                );
        }

        public static Condition operator <(NumericLetterItemField field, NumericLetterItemField field2)
        {
            return new LesserThanCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                new LetterItemFieldExpression(field2.ItemField)
                );
        }

        public static Condition operator >=(NumericLetterItemField field, NumericLetterItemField field2)
        {
            return new GreaterThanOrEqualCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                new LetterItemFieldExpression(field2.ItemField)
                );
        }

        public static Condition operator >(NumericLetterItemField field, NumericLetterItemField field2)
        {
            return new GreaterThanCondition
                (
                new LetterItemFieldExpression(field.ItemField),
                new LetterItemFieldExpression(field2.ItemField)
                );
        }

        /// <summary>
        /// Each value becomes its own IntegerExpression. For example, In(1, 2, 3) gives
        /// InCondition(item field, [Integer 1, Integer 2, Integer 3]). With no arguments the list
        /// is empty, and an explicit null array makes Select throw ArgumentNullException.
        /// </summary>
        public Condition In(params int[] values)
        {
            var f = new LetterItemFieldExpression(ItemField);
            Expression[] expressions = values.Select(v=> new IntegerExpression(v)).ToArray();
            return new InCondition(f, expressions);
        }

        /// <summary>
        /// Same as the int form, but each value becomes a RealExpression.
        /// </summary>
        public Condition In(params decimal[] values)
        {
            var f = new LetterItemFieldExpression(ItemField);
            Expression[] expressions = values.Select(v=> new RealExpression(v)).ToArray();
            return new InCondition(f, expressions);
        }
    }
}
