using System;

using ModelField = Forms.Module.Common.Entities.ModelField;
using Forms.Module.Contracts;
using Forms.Module.Contracts.Query;

namespace Forms.Module.Common.Query
{
    /// <summary>
    /// Поле типа продолжительность.
    /// </summary>
    public class DurationModelField : QueryableModelField
    {
        /// <summary>
        /// Поле типа продолжительность.
        /// </summary>
        /// <param name="id">Идентификатор поля</param>
        public DurationModelField(Guid id) : base(id) { }

        /// <summary>
        /// Сравнение с константой
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="value">Значение</param>
        /// <returns></returns>
        public static Condition operator ==(DurationModelField field, TimeSpan value)
        {
            // The field is looked up by m_id every time, so building many conditions repeats the
            // model lookup.
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            // This returns a Condition, not a bool, so "field == span" builds a filter instead of
            // comparing two objects.
            return new EqualCondition(QueryableModelField.GetExpression(modelField), new DurationExpression(value));
        }

        /// <summary>
        /// Сравнение двух полей
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator ==(DurationModelField field, DurationModelField field2)
        {
            // The left identifier is resolved first and becomes the first expression, so the order
            // of operands is kept in the condition.
            ModelField modelField = QueryableModelField.GetField(field.m_id);
            ModelField modelField2 = QueryableModelField.GetField(field2.m_id);

            return new EqualCondition(QueryableModelField.GetExpression(modelField), QueryableModelField.GetExpression(modelField2));
        }

        /// <summary>
        /// Сравнение с полем формы
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator ==(DurationModelField field, DurationFormItemField field2)
        {
            // Only the stored side goes through the model; the form side stays as ItemField and is
            // read at evaluation time.
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            return new EqualCondition(QueryableModelField.GetExpression(modelField), new FormItemFieldExpression(field2.ItemField));
        }

        /// <summary>
        /// Сравнение на несовпадение с константой
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="value">Значение</param>
        /// <returns></returns>
        public static Condition operator !=(DurationModelField field, TimeSpan value)
        {
            // C# makes != compulsory alongside ==, so each == overload here has a != for the same
            // operand types.
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            return new NotEqualCondition(QueryableModelField.GetExpression(modelField), new DurationExpression(value));
        }

        /// <summary>
        /// Сравнение на несовпадение с двумя полями.
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator !=(DurationModelField field, DurationModelField field2)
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
        public static Condition operator !=(DurationModelField field, DurationFormItemField field2)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            return new NotEqualCondition(QueryableModelField.GetExpression(modelField), new FormItemFieldExpression(field2.ItemField));
        }

        /// <summary>
        /// Сравнение на "меньше или равно" с константой
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="value">Значение</param>
        /// <returns></returns>
        public static Condition operator <=(DurationModelField field, TimeSpan value)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            // For a constant of two hours, "field <= value" keeps records whose stored duration is
            // two hours or less.
            return new LesserThanOrEqualCondition(QueryableModelField.GetExpression(modelField), new DurationExpression(value));
        }

        /// <summary>
        /// Сравнение на "меньше" с константой
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="value">Значение</param>
        /// <returns></returns>
        public static Condition operator <(DurationModelField field, TimeSpan value)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            return new LesserThanCondition(QueryableModelField.GetExpression(modelField), new DurationExpression(value));
        }

        /// <summary>
        /// Сравнение на "больше или равно" с константой
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="value">Значение</param>
        /// <returns></returns>
        public static Condition operator >=(DurationModelField field, TimeSpan value)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            return new GreaterThanOrEqualCondition(QueryableModelField.GetExpression(modelField), new DurationExpression(value));
        }

        /// <summary>
        /// Сравнение на "больше" с константой
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="value">Значение</param>
        /// <returns></returns>
        public static Condition operator >(DurationModelField field, TimeSpan value)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            // Only the form with the stored field on the left is declared; "span < field" needs to
            // be written as "field > span".
            return new GreaterThanCondition(QueryableModelField.GetExpression(modelField), new DurationExpression(value));
        }

        /// <summary>
        /// Сравнение на "меньше или равно" с полем
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Поле</param>
        /// <returns></returns>
        public static Condition operator <=(DurationModelField field, DurationModelField field2)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);
            ModelField modelField2 = QueryableModelField.GetField(field2.m_id);

            // Swapping two stored fields reverses the meaning, since the left one always becomes
            // the first expression.
            return new LesserThanOrEqualCondition(QueryableModelField.GetExpression(modelField), QueryableModelField.GetExpression(modelField2));
        }

        /// <summary>
        /// Сравнение на "меньше" с полем
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator <(DurationModelField field, DurationModelField field2)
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
        public static Condition operator >=(DurationModelField field, DurationModelField field2)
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
        public static Condition operator >(DurationModelField field, DurationModelField field2)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);
            ModelField modelField2 = QueryableModelField.GetField(field2.m_id);

            return new GreaterThanCondition(QueryableModelField.GetExpression(modelField), QueryableModelField.GetExpression(modelField2));
        }

        /// <summary>
        /// Сравнение на "меньше или равно" с полем формы
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Поле</param>
        /// <returns></returns>
        public static Condition operator <=(DurationModelField field, DurationFormItemField field2)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            // This is the mirror of DurationFormItemField's "<=": here the stored duration is on
            // the left and the form value on the right.
            return new LesserThanOrEqualCondition(QueryableModelField.GetExpression(modelField), new FormItemFieldExpression(field2.ItemField));
        }

        /// <summary>
        /// Сравнение на "меньше" с полем формы
        /// </summary>
        /// <param name="field">Поле</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator <(DurationModelField field, DurationFormItemField field2)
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
        public static Condition operator >=(DurationModelField field, DurationFormItemField field2)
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
        public static Condition operator >(DurationModelField field, DurationFormItemField field2)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            // A null field2 fails on field2.ItemField before any condition is built.
            return new GreaterThanCondition(QueryableModelField.GetExpression(modelField), new FormItemFieldExpression(field2.ItemField));
        }
    }
}
