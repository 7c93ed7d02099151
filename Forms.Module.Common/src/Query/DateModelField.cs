using System;

using ModelField = Forms.Module.Common.Entities.ModelField;
using Forms.Module.Contracts;
using Forms.Module.Contracts.Query;

namespace Forms.Module.Common.Query
{
    /// <summary>
    /// Поле типа дата.
    /// </summary>
    public class DateModelField : QueryableModelField
    {
        /// <summary>
        /// Поле типа дата.
        /// </summary>
        /// <param name="id">Идентификатор поля</param>
        public DateModelField(Guid id) : base(id) { }

        /// <summary>
        /// Сравнение с константой
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="value">Значение</param>
        /// <returns></returns>
        public static Condition operator ==(DateModelField field, DateTime value)
        {
            // The stored field is looked up by its identifier each time the operator runs, so a
            // field created with an identifier the model does not know fails here rather than
            // later when the condition is evaluated.
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            // This returns a Condition rather than a bool, so "field == date" builds a filter and
            // does not test equality; code that needs reference equality on DateModelField must
            // not use == and != on two instances of it.
            return new EqualCondition(QueryableModelField.GetExpression(modelField), new DateExpression(value));
        }

        /// <summary>
        /// Сравнение двух полей
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator ==(DateModelField field, DateModelField field2)
        {
            // Both identifiers are resolved, the left one first, so the left operand becomes the
            // first expression of the condition and the right operand the second.
            ModelField modelField = QueryableModelField.GetField(field.m_id);
            ModelField modelField2 = QueryableModelField.GetField(field2.m_id);

            // Neither value is known here; the condition compares whatever the two stored fields
            // hold when it is evaluated.
            return new EqualCondition(QueryableModelField.GetExpression(modelField), QueryableModelField.GetExpression(modelField2));
        }

        /// <summary>
        /// Сравнение с полем формы
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator ==(DateModelField field, DateFormItemField field2)
        {
            // Only the stored side is resolved through the model; the form side is passed on as
            // its ItemField and is read when the condition is evaluated.
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            // The form value is not captured now; FormItemFieldExpression keeps a reference to the
            // item field, so the comparison uses what is on screen at evaluation time.
            return new EqualCondition(QueryableModelField.GetExpression(modelField), new FormItemFieldExpression(field2.ItemField));
        }

        /// <summary>
        /// Сравнение на несовпадение с константой
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="value">Значение</param>
        /// <returns></returns>
        public static Condition operator !=(DateModelField field, DateTime value)
        {
            // C# requires != to be declared alongside ==, so every == overload in this class has a
            // matching != that takes the same operand types.
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            return new NotEqualCondition(QueryableModelField.GetExpression(modelField), new DateExpression(value));
        }

        /// <summary>
        /// Сравнение на несовпадение с двумя полями.
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator !=(DateModelField field, DateModelField field2)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);
            ModelField modelField2 = QueryableModelField.GetField(field2.m_id);

            return new NotEqualCondition(QueryableModelField.GetExpression(modelField), QueryableModelField.GetExpression(modelField2));
        }

        /// <summary>
        /// Сравнение на несовпадение с полем документа.
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator !=(DateModelField field, DateFormItemField field2)
        {
            // The matching == and != for the on-screen form field are both declared here, which
            // keeps the pair complete for the DateFormItemField operand.
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            return new NotEqualCondition(QueryableModelField.GetExpression(modelField), new FormItemFieldExpression(field2.ItemField));
        }

        /// <summary>
        /// Сравнение на "меньше или равно" с константой
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="value">Значение</param>
        /// <returns></returns>
        public static Condition operator <=(DateModelField field, DateTime value)
        {
            // Ordering operators must come in pairs in C#, so each <= has a >= and each < has a >
            // with the same operand types.
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            // The stored field is always the left expression, so "field <= d" keeps records whose
            // date is at or before d; a date-first form such as "d >= field" has no overload here.
            return new LesserThanOrEqualCondition(QueryableModelField.GetExpression(modelField), new DateExpression(value));
        }

        /// <summary>
        /// Сравнение на "меньше" с константой
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="value">Значение</param>
        /// <returns></returns>
        public static Condition operator <(DateModelField field, DateTime value)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            return new LesserThanCondition(QueryableModelField.GetExpression(modelField), new DateExpression(value));
        }

        /// <summary>
        /// Сравнение на "больше или равно" с константой
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="value">Значение</param>
        /// <returns></returns>
        public static Condition operator >=(DateModelField field, DateTime value)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            return new GreaterThanOrEqualCondition(QueryableModelField.GetExpression(modelField), new DateExpression(value));
        }

        /// <summary>
        /// Сравнение на "больше" с константой
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="value">Значение</param>
        /// <returns></returns>
        public static Condition operator >(DateModelField field, DateTime value)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            // For a constant of noon on a given day, > keeps records dated after noon, so whether
            // time of day takes part depends on how DateExpression and the stored field treat it.
            return new GreaterThanCondition(QueryableModelField.GetExpression(modelField), new DateExpression(value));
        }

        /// <summary>
        /// Сравнение на "меньше или равно" с полем
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Поле</param>
        /// <returns></returns>
        public static Condition operator <=(DateModelField field, DateModelField field2)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);
            ModelField modelField2 = QueryableModelField.GetField(field2.m_id);

            // With two stored fields the order of operands matters: "a <= b" puts a on the left of
            // the condition, so swapping them reverses the filter.
            return new LesserThanOrEqualCondition(QueryableModelField.GetExpression(modelField), QueryableModelField.GetExpression(modelField2));
        }

        /// <summary>
        /// Сравнение на "меньше" с полем
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator <(DateModelField field, DateModelField field2)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);
            ModelField modelField2 = QueryableModelField.GetField(field2.m_id);

            return new LesserThanCondition(QueryableModelField.GetExpression(modelField), QueryableModelField.GetExpression(modelField2));
        }

        /// <summary>
        /// Сравнение на "больше или равно" с полем
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator >=(DateModelField field, DateModelField field2)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);
            ModelField modelField2 = QueryableModelField.GetField(field2.m_id);

            return new GreaterThanOrEqualCondition(QueryableModelField.GetExpression(modelField), QueryableModelField.GetExpression(modelField2));
        }

        /// <summary>
        /// Сравнение на "больше" с полем
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator >(DateModelField field, DateModelField field2)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);
            ModelField modelField2 = QueryableModelField.GetField(field2.m_id);

            // The right field's identifier is read from field2, so passing a null field2 fails on
            // the lookup before any condition is built.
            return new GreaterThanCondition(QueryableModelField.GetExpression(modelField), QueryableModelField.GetExpression(modelField2));
        }

        /// <summary>
        /// Сравнение на "меньше или равно" с полем формы
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Поле</param>
        /// <returns></returns>
        public static Condition operator <=(DateModelField field, DateFormItemField field2)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            // The on-screen form field sits on the right, so "field <= formField" keeps records
            // dated no later than the value entered in the form.
            return new LesserThanOrEqualCondition(QueryableModelField.GetExpression(modelField), new FormItemFieldExpression(field2.ItemField));
        }

        /// <summary>
        /// Сравнение на "меньше" с полем формы
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator <(DateModelField field, DateFormItemField field2)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            return new LesserThanCondition(QueryableModelField.GetExpression(modelField), new FormItemFieldExpression(field2.ItemField));
        }

        /// <summary>
        /// Сравнение на "больше или равно" с полем формы
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator >=(DateModelField field, DateFormItemField field2)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            return new GreaterThanOrEqualCondition(QueryableModelField.GetExpression(modelField), new FormItemFieldExpression(field2.ItemField));
        }

        /// <summary>
        /// Сравнение на "больше" с полем формы
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator >(DateModelField field, DateFormItemField field2)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            // There is no overload that takes the form field first; a comparison such as
            // "formField > field" has to be written with the stored field on the left.
            return new GreaterThanCondition(QueryableModelField.GetExpression(modelField), new FormItemFieldExpression(field2.ItemField));
        }
    }
}
