/*
 * Names a table model field by Guid, so that == and != against a Guid or another TableField
 * produce query conditions. Each operator looks up the stored id with QueryableModelField.GetField
 * and builds the left expression with GetExpression. A Guid operand becomes a GuidExpression on
 * the right.
 */
using System;
using Forms.Module.Contracts;
using Forms.Module.Contracts.Query;

namespace Forms.Module.Common.Query
{
	public class TableField : QueryableModelField
	{
		public TableField(Guid id)
			: base(id)
		{ 
		}

		public static Condition operator ==(TableField field, Guid id)
		{
			var modelField = QueryableModelField.GetField(field.m_id);

			return new EqualCondition(
				QueryableModelField.GetExpression(modelField),
				new GuidExpression(id));
		}

        /// <summary>
        /// The two ids are looked up independently, left first and then right, and each one gives
        /// its own expression in the EqualCondition.
        /// </summary>
        public static Condition operator ==(TableField field, TableField field2)
        {
            var leftField = QueryableModelField.GetField(field.m_id);
            var rightField = QueryableModelField.GetField(field2.m_id);

            return new EqualCondition(
                QueryableModelField.GetExpression(leftField), QueryableModelField.GetExpression(rightField));

        }

        public static Condition operator !=(TableField field, Guid id)
		{
			var modelField = QueryableModelField.GetField(field.m_id);

			return new NotEqualCondition(
				QueryableModelField.GetExpression(modelField),
				new GuidExpression(id));
		}

        public static Condition operator !=(TableField field, TableField field2)
        {
            var leftField = QueryableModelField.GetField(field.m_id);
            var rightField = QueryableModelField.GetField(field2.m_id);

            return new NotEqualCondition(
                QueryableModelField.GetExpression(leftField), QueryableModelField.GetExpression(rightField));
        }
    }
}
