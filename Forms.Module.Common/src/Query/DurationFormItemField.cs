using System;

using Forms.Module.Contracts;
using Forms.Module.Contracts.Query;

namespace Forms.Module.Common.Query
{
    /// <summary>
    /// Поле формы типа продолжительность.
    /// </summary>
    public class DurationFormItemField : ContextFormItemField
    {
        /// <summary>
        /// Поле формы типа продолжительность.
        /// </summary>
        /// <param name="itemField">Поле формы</param>
        public DurationFormItemField(FormItemField itemField) : base(itemField) { }

        /// <summary>
        /// Сравнение с константой
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="value">Значение</param>
        /// <returns></returns>
        public static Condition operator ==(DurationFormItemField field, TimeSpan value)
        {
            // For this form-side field the form item is always the left expression and the
            // compared value the right, which is the mirror of DurationModelField.
            return new EqualCondition(new FormItemFieldExpression(field.ItemField), new DurationExpression(value));
        }

        /// <summary>
        /// Сравнение с полем документа
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator ==(DurationFormItemField field, DurationModelField field2)
        {
            // The stored field is found through its public Id, since this class cannot see the
            // protected m_id of a model field.
            Entities.ModelField modelField = QueryableModelField.GetField(field2.Id);

            // A form duration compared with a stored duration produces the same EqualCondition as
            // the model-side overload, only with the operands swapped.
            return new EqualCondition(new FormItemFieldExpression(field.ItemField), QueryableModelField.GetExpression(modelField));
        }

        /// <summary>
        /// Сравнение с полем формы
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator ==(DurationFormItemField field, DurationFormItemField field2)
        {
            // Both sides are form items, so the condition needs no model lookup and depends only
            // on the values in the form.
            return new EqualCondition(new FormItemFieldExpression(field.ItemField), new FormItemFieldExpression(field2.ItemField));
        }

        /// <summary>
        /// Сравнение на несовпадение с константой
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="value">Значение</param>
        /// <returns></returns>
        public static Condition operator !=(DurationFormItemField field, TimeSpan value)
        {
            // Like ==, this builds a filter rather than testing two instances, so reference checks
            // on DurationFormItemField must not use == or !=.
            return new NotEqualCondition(new FormItemFieldExpression(field.ItemField), new DurationExpression(value));
        }

        /// <summary>
        /// Сравнение на несовпадение с полем документа.
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator !=(DurationFormItemField field, DurationModelField field2)
        {
            Entities.ModelField modelField = QueryableModelField.GetField(field2.Id);

            return new NotEqualCondition(new FormItemFieldExpression(field.ItemField), QueryableModelField.GetExpression(modelField));
        }

        /// <summary>
        /// Сравнение на несовпадение с полем формы.
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator !=(DurationFormItemField field, DurationFormItemField field2)
        {
            return new NotEqualCondition(new FormItemFieldExpression(field.ItemField), new FormItemFieldExpression(field2.ItemField));
        }

        /// <summary>
        /// Сравнение на "меньше или равно" с константой
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="value">Значение</param>
        /// <returns></returns>
        public static Condition operator <=(DurationFormItemField field, TimeSpan value)
        {
            // For a constant of 1 h 30 m, "formField <= value" holds when the entered duration is
            // at most ninety minutes.
            return new LesserThanOrEqualCondition(new FormItemFieldExpression(field.ItemField), new DurationExpression(value));
        }

        /// <summary>
        /// Сравнение на "меньше" с константой
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="value">Значение</param>
        /// <returns></returns>
        public static Condition operator <(DurationFormItemField field, TimeSpan value)
        {
            return new LesserThanCondition(new FormItemFieldExpression(field.ItemField), new DurationExpression(value));
        }

        /// <summary>
        /// Сравнение на "больше или равно" с константой
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="value">Значение</param>
        /// <returns></returns>
        public static Condition operator >=(DurationFormItemField field, TimeSpan value)
        {
            return new GreaterThanOrEqualCondition(new FormItemFieldExpression(field.ItemField), new DurationExpression(value));
        }

        /// <summary>
        /// Сравнение на "больше" с константой
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="value">Значение</param>
        /// <returns></returns>
        public static Condition operator >(DurationFormItemField field, TimeSpan value)
        {
            return new GreaterThanCondition(new FormItemFieldExpression(field.ItemField), new DurationExpression(value));
        }

        /// <summary>
        /// Сравнение на "меньше или равно" с полем
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Поле</param>
        /// <returns></returns>
        public static Condition operator <=(DurationFormItemField field, DurationModelField field2)
        {
            // Each of these overloads resolves the stored field when the operator runs, so an
            // unknown Id fails here and not during evaluation.
            Entities.ModelField modelField = QueryableModelField.GetField(field2.Id);

            // The form value is on the left, so "formField <= storedField" keeps records whose
            // stored duration is at least the entered one.
            return new LesserThanOrEqualCondition(new FormItemFieldExpression(field.ItemField), QueryableModelField.GetExpression(modelField));
        }

        /// <summary>
        /// Сравнение на "меньше" с полем
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator <(DurationFormItemField field, DurationModelField field2)
        {
            Entities.ModelField modelField = QueryableModelField.GetField(field2.Id);

            return new LesserThanCondition(new FormItemFieldExpression(field.ItemField), QueryableModelField.GetExpression(modelField));
        }

        /// <summary>
        /// Сравнение на "больше или равно" с полем
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator >=(DurationFormItemField field, DurationModelField field2)
        {
            Entities.ModelField modelField = QueryableModelField.GetField(field2.Id);

            return new GreaterThanOrEqualCondition(new FormItemFieldExpression(field.ItemField), QueryableModelField.GetExpression(modelField));
        }

        /// <summary>
        /// Сравнение на "больше" с полем
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator >(DurationFormItemField field, DurationModelField field2)
        {
            Entities.ModelField modelField = QueryableModelField.GetField(field2.Id);

            return new GreaterThanCondition(new FormItemFieldExpression(field.ItemField), QueryableModelField.GetExpression(modelField));
        }

        /// <summary>
        /// Сравнение на "меньше или равно" с полем формы
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Поле</param>
        /// <returns></returns>
        public static Condition operator <=(DurationFormItemField field, DurationFormItemField field2)
        {
            // Comparing two form items leaves the result the same for every record, since neither
            // side refers to stored data.
            return new LesserThanOrEqualCondition(new FormItemFieldExpression(field.ItemField), new FormItemFieldExpression(field2.ItemField));
        }

        /// <summary>
        /// Сравнение на "меньше" с полем формы
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator <(DurationFormItemField field, DurationFormItemField field2)
        {
            return new LesserThanCondition(new FormItemFieldExpression(field.ItemField), new FormItemFieldExpression(field2.ItemField));
        }

        /// <summary>
        /// Сравнение на "больше или равно" с полем формы
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator >=(DurationFormItemField field, DurationFormItemField field2)
        {
            return new GreaterThanOrEqualCondition(new FormItemFieldExpression(field.ItemField), new FormItemFieldExpression(field2.ItemField));
        }
        /// <summary>
        /// Сравнение на "больше" с полем формы
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator >(DurationFormItemField field, DurationFormItemField field2)
        {
            // Each ordering operator is matched by its opposite with the same operand types, as C#
            // requires for < and >, and <= and >=.
            return new GreaterThanCondition(new FormItemFieldExpression(field.ItemField), new FormItemFieldExpression(field2.ItemField));
        }
    }
}
