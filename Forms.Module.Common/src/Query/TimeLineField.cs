/*
 * Follows the same pattern as TableField for a time-line model field. Its Guid id is looked up
 * with QueryableModelField.GetField on every operator call and turned into an expression by
 * GetExpression. That expression is then compared for equality or inequality with a GuidExpression
 * or with another TimeLineField's expression.
 */
using System;
using Forms.Module.Contracts;
using Forms.Module.Contracts.Query;

namespace Forms.Module.Common.Query
{
	public class TimeLineField : QueryableModelField
	{
		public TimeLineField(Guid id)
			: base(id)
		{ 
		}

		public static Condition operator ==(TimeLineField field, Guid id)
		{
			var modelField = QueryableModelField.GetField(field.m_id);

			return new EqualCondition(
				QueryableModelField.GetExpression(modelField),
				new GuidExpression(id));
		}

        public static Condition operator ==(TimeLineField field, TimeLineField field2)
        {
            var leftField = QueryableModelField.GetField(field.m_id);
            var rightField = QueryableModelField.GetField(field2.m_id);

            return new EqualCondition(
                QueryableModelField.GetExpression(leftField), QueryableModelField.GetExpression(rightField));

        }

        /// <summary>
        /// Any Guid operand, Guid.Empty included, is wrapped the same way; nothing here checks that
        /// it refers to an existing entry.
        /// </summary>
        public static Condition operator !=(TimeLineField field, Guid id)
		{
			var modelField = QueryableModelField.GetField(field.m_id);

			return new NotEqualCondition(
				QueryableModelField.GetExpression(modelField),
				new GuidExpression(id));
		}

        public static Condition operator !=(TimeLineField field, TimeLineField field2)
        {
            var leftField = QueryableModelField.GetField(field.m_id);
            var rightField = QueryableModelField.GetField(field2.m_id);

            return new NotEqualCondition(
                QueryableModelField.GetExpression(leftField), QueryableModelField.GetExpression(rightField));
        }
    }
}
