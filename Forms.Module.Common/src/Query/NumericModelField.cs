/*
 * Gives numeric model fields, which are identified only by a Guid, the same operator-based query
 * syntax as numeric form item fields. Each comparison returns a Condition built from the field's
 * expression and an integer, decimal, model field or form item field operand. Every operator first
 * turns the stored id into a ModelField through QueryableModelField.GetField and then into a
 * ModelFieldExpression tied to its owning Model, so the lookup runs on each call against the
 * current edition context. RealFormItemField and RealModelField are concrete classes that add
 * nothing but constructors and inherit all these operators.
 */
using System;
using System.Linq;
using ModelField = Forms.Module.Common.Entities.ModelField;
using Forms.Module.Contracts.Query;
namespace Forms.Module.Common.Query
{
	/// <summary>
	/// Holds no state beyond the inherited id, and each operator fetches the field again instead of
	/// caching it.
	/// </summary>
	public abstract class NumericModelField : QueryableModelField
	{
		public NumericModelField(Guid id) : base(id) { }
		/// <summary>
		/// field == 10 resolves m_id to its ModelField, builds its expression and compares it with
		/// an IntegerExpression of 10, while 10m chooses the decimal overload and a RealExpression.
		/// The result is a Condition and not a bool, so this operator is not an identity test
		/// between two field objects.
		/// </summary>
		public static Condition operator ==(NumericModelField field, int value) { ModelField modelField = GetField(field.m_id); return new EqualCondition(GetExpression(modelField), new IntegerExpression(value)); }
		public static Condition operator ==(NumericModelField field, decimal value) { ModelField modelField = GetField(field.m_id); return new EqualCondition(GetExpression(modelField), new RealExpression(value)); }
		/// <summary>
		/// The two sides are looked up separately, so comparing a field with itself performs two
		/// lookups and yields one expression on each side.
		/// </summary>
		public static Condition operator ==(NumericModelField field, NumericModelField field2) { ModelField modelField1 = GetField(field.m_id); ModelField modelField2 = GetField(field2.m_id); return new EqualCondition(GetExpression(modelField1), GetExpression(modelField2)); }
		/// <summary>
		/// When the kinds are mixed, the model field stays on the left and the form item field is
		/// wrapped in a FormItemFieldExpression on the right. NumericFormItemField defines the
		/// reverse order, so both field == item and item == field compile, with the operands
		/// swapped in the result.
		/// </summary>
		public static Condition operator ==(NumericModelField field, NumericFormItemField field2) { ModelField modelField = GetField(field.m_id); return new EqualCondition(GetExpression(modelField), new FormItemFieldExpression(field2.ItemField)); }
		/// <summary>
		/// The != set mirrors == one for one, as C# requires, with NotEqualCondition in place of
		/// EqualCondition.
		/// </summary>
		public static Condition operator !=(NumericModelField field, int value) { ModelField modelField = GetField(field.m_id); return new NotEqualCondition(GetExpression(modelField), new IntegerExpression(value)); }
		public static Condition operator !=(NumericModelField field, decimal value) { ModelField modelField = GetField(field.m_id); return new NotEqualCondition(GetExpression(modelField), new RealExpression(value)); }
		public static Condition operator !=(NumericModelField field, NumericModelField field2) { ModelField modelField1 = GetField(field.m_id); ModelField modelField2 = GetField(field2.m_id); return new NotEqualCondition(GetExpression(modelField1), GetExpression(modelField2)); }
		public static Condition operator !=(NumericModelField field, NumericFormItemField field2) { ModelField modelField = GetField(field.m_id); return new NotEqualCondition(GetExpression(modelField), new FormItemFieldExpression(field2.ItemField)); }
		/// <summary>
		/// Ordering comparisons keep the model field as the left expression, so field &lt;= 3 means
		/// the field's value is at most 3; no overload here accepts the constant on the left, as in
		/// 3 &gt;= field.
		/// </summary>
		public static Condition operator <=(NumericModelField field, int value) { ModelField modelField = GetField(field.m_id); return new LesserThanOrEqualCondition(GetExpression(modelField), new IntegerExpression(value)); }
		public static Condition operator <=(NumericModelField field, decimal value) { ModelField modelField = GetField(field.m_id); return new LesserThanOrEqualCondition(GetExpression(modelField), new RealExpression(value)); }
		public static Condition operator <(NumericModelField field, int value) { ModelField modelField = GetField(field.m_id); return new LesserThanCondition(GetExpression(modelField), new IntegerExpression(value)); }
		public static Condition operator <(NumericModelField field, decimal value) { ModelField modelField = GetField(field.m_id); return new LesserThanCondition(GetExpression(modelField), new RealExpression(value)); }
		public static Condition operator >=(NumericModelField field, int value) { ModelField modelField = GetField(field.m_id); return new GreaterThanOrEqualCondition(GetExpression(modelField), new IntegerExpression(value)); }
		public static Condition operator >=(NumericModelField field, decimal value) { ModelField modelField = GetField(field.m_id); return new GreaterThanOrEqualCondition(GetExpression(modelField), new RealExpression(value)); }
		public static Condition operator >(NumericModelField field, int value) { ModelField modelField = GetField(field.m_id); return new GreaterThanCondition(GetExpression(modelField), new IntegerExpression(value)); }
		public static Condition operator >(NumericModelField field, decimal value) { ModelField modelField = GetField(field.m_id); return new GreaterThanCondition(GetExpression(modelField), new RealExpression(value)); }
		public static Condition operator <=(NumericModelField field, NumericModelField field2) { ModelField modelField1 = GetField(field.m_id); ModelField modelField2 = GetField(field2.m_id); return new LesserThanOrEqualCondition(GetExpression(modelField1), GetExpression(modelField2)); }
		public static Condition operator <(NumericModelField field, NumericModelField field2) { ModelField modelField1 = GetField(field.m_id); ModelField modelField2 = GetField(field2.m_id); return new LesserThanCondition(GetExpression(modelField1), GetExpression(modelField2)); }
		public static Condition operator >=(NumericModelField field, NumericModelField field2) { ModelField modelField1 = GetField(field.m_id); ModelField modelField2 = GetField(field2.m_id); return new GreaterThanOrEqualCondition(GetExpression(modelField1), GetExpression(modelField2)); }
		public static Condition operator >(NumericModelField field, NumericModelField field2) { ModelField modelField1 = GetField(field.m_id); ModelField modelField2 = GetField(field2.m_id); return new GreaterThanCondition(GetExpression(modelField1), GetExpression(modelField2)); }
		public static Condition operator <=(NumericModelField field, NumericFormItemField field2) { ModelField modelField = GetField(field.m_id); return new LesserThanOrEqualCondition(GetExpression(modelField), new FormItemFieldExpression(field2.ItemField)); }
		public static Condition operator <(NumericModelField field, NumericFormItemField field2) { ModelField modelField = GetField(field.m_id); return new LesserThanCondition(GetExpression(modelField), new FormItemFieldExpression(field2.ItemField)); }
		public static Condition operator >=(NumericModelField field, NumericFormItemField field2) { ModelField modelField = GetField(field.m_id); return new GreaterThanOrEqualCondition(GetExpression(modelField), new FormItemFieldExpression(field2.ItemField)); }
		public static Condition operator >(NumericModelField field, NumericFormItemField field2) { ModelField modelField = GetField(field.m_id); return new GreaterThanCondition(GetExpression(modelField), new FormItemFieldExpression(field2.ItemField)); }
		/// <summary>
		/// Resolves the field once and pairs its expression with one IntegerExpression per value,
		/// in the given order. In(1, 2.5m) selects the decimal overload instead, and In() yields an
		/// empty list of expressions.
		/// </summary>
		public Condition In(params int[] values) { ModelField modelField = GetField(m_id); ModelFieldExpression field = GetExpression(modelField); Expression[] expressions = values.Select(v => new IntegerExpression(v)).ToArray(); return new InCondition(field, expressions); }
		public Condition In(params decimal[] values) { ModelField modelField = GetField(m_id); ModelFieldExpression field = GetExpression(modelField); Expression[] expressions = values.Select(v => new RealExpression(v)).ToArray(); return new InCondition(field, expressions); }
	}
	public class RealFormItemField : NumericFormItemField
	{
		public RealFormItemField(Contracts.FormItemField itemField) : base(itemField) { }
	}
	public class RealModelField : NumericModelField
	{
		public RealModelField(Guid id) : base(id) { }
	}
}
