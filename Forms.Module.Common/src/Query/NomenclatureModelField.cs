using System;
using Forms.Module.Common.Entities;
using Forms.Module.Contracts;
using Forms.Module.Contracts.Query;

namespace Forms.Module.Common.Query
{
    /// <summary>
    /// Поле модели типа номенклатура
    /// </summary>
    public class NomenclatureModelField : QueryableModelField
    {
        /// <summary>
        /// Поле модели типа номенклатура
        /// </summary>
        /// <param name="id">Идентификатор поля</param>
        public NomenclatureModelField(Guid id) : base(id) { }

        /// <summary>
        /// Сравнение с константой
        /// </summary>
        /// <param name="field">Поле модели</param>
        /// <param name="id">Ид номенклатуры</param>
        /// <returns></returns>
        public static Condition operator ==(NomenclatureModelField field, Guid id)
        {
            // A catalogue item is compared only by its Guid, so this field offers equality and
            // inequality and no ordering.
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            // The identifier is wrapped in GuidExpression, so "field == id" keeps records whose
            // stored item has exactly that identifier.
            return new EqualCondition(QueryableModelField.GetExpression(modelField), new GuidExpression(id));
        }

        /// <summary>
        /// Сравнение двух полей
        /// </summary>
        /// <param name="field">Поле модели</param>
        /// <param name="field2">Поле модели</param>
        /// <returns></returns>
        public static Condition operator ==(NomenclatureModelField field, NomenclatureModelField field2)
        {
            // Both stored fields are resolved before the condition is built, the left one first,
            // so a bad identifier on either side fails here.
            ModelField modelField = QueryableModelField.GetField(field.m_id);
            ModelField modelField2 = QueryableModelField.GetField(field2.m_id);

            return new EqualCondition(QueryableModelField.GetExpression(modelField), QueryableModelField.GetExpression(modelField2));
        }

        /// <summary>
        /// Сравнение на несовпадение с константой
        /// </summary>
        /// <param name="field">Поле модели</param>
        /// <param name="id">Ид номенклатуры</param>
        /// <returns></returns>
        public static Condition operator !=(NomenclatureModelField field, Guid id)
        {
            // C# requires != to be declared with ==, so each equality overload here has a != for
            // the same operand types.
            ModelField modelField = QueryableModelField.GetField(field.m_id);

            return new NotEqualCondition(QueryableModelField.GetExpression(modelField), new GuidExpression(id));
        }

        /// <summary>
        /// Сравнение на несовпадение с двумя полями.
        /// </summary>
        /// <param name="field">Поле модели</param>
        /// <param name="field2">Значение</param>
        /// <returns></returns>
        public static Condition operator !=(NomenclatureModelField field, NomenclatureModelField field2)
        {
            ModelField modelField = QueryableModelField.GetField(field.m_id);
            ModelField modelField2 = QueryableModelField.GetField(field2.m_id);

            // Unlike the date and duration fields there are no overloads for an on-screen form
            // field here, so catalogue fields compare only with constants or other stored fields.
            return new NotEqualCondition(QueryableModelField.GetExpression(modelField), QueryableModelField.GetExpression(modelField2));
        }
    }
}
