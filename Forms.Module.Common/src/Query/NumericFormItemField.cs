/*
 * Lets query code compare a numeric form item field with integer or decimal constants, a numeric
 * model field or another numeric form item field by writing ordinary C# operators, each of which
 * returns a Condition object rather than a bool. Each operator wraps the left operand's ItemField
 * in a FormItemFieldExpression. It turns the right operand into an IntegerExpression, a
 * RealExpression, a model field expression or a second FormItemFieldExpression, and hands both to
 * the matching condition type. In builds a membership condition from a list of constants.
 */
using System.Linq;
using Forms.Module.Contracts.Query;

namespace Forms.Module.Common.Query
{
	/// <summary>
	/// Abstract base that adds only these operators and In to ContextFormItemField; concrete
	/// subclasses such as RealFormItemField inherit all of them.
	/// </summary>
	public abstract class NumericFormItemField : ContextFormItemField
	{
		public NumericFormItemField(Contracts.FormItemField itemField) : base(itemField) { }
		/// <summary>
		/// Because == returns a Condition here, field == 5 builds a query condition and does not
		/// test equality. An int literal picks this overload and yields an IntegerExpression, while
		/// 5.5m picks the decimal overload below and yields a RealExpression. A double literal such
		/// as 5.5 matches neither overload and does not compile.
		/// </summary>
		public static Condition operator ==(NumericFormItemField field, int value) { return new EqualCondition(new FormItemFieldExpression(field.ItemField), new IntegerExpression(value)); }
		public static Condition operator ==(NumericFormItemField field, decimal value) { return new EqualCondition(new FormItemFieldExpression(field.ItemField), new RealExpression(value)); }
		/// <summary>
		/// The model field is looked up by id at the moment the operator runs, through
		/// QueryableModelField.GetField, so the edition context that lookup reads must be current
		/// when the condition is built.
		/// </summary>
		public static Condition operator ==(NumericFormItemField field, NumericModelField field2) { Entities.ModelField modelField2 = QueryableModelField.GetField(field2.Id); return new EqualCondition(new FormItemFieldExpression(field.ItemField), QueryableModelField.GetExpression(modelField2)); }
		public static Condition operator ==(NumericFormItemField field, NumericFormItemField field2) { return new EqualCondition(new FormItemFieldExpression(field.ItemField), new FormItemFieldExpression(field2.ItemField)); }
		/// <summary>
		/// Mirrors the == overloads one for one, with NotEqualCondition in place of EqualCondition;
		/// C# rejects an == overload without its != partner, so both sets must change together.
		/// </summary>
		public static Condition operator !=(NumericFormItemField field, int value) { return new NotEqualCondition(new FormItemFieldExpression(field.ItemField), new IntegerExpression(value)); }
		public static Condition operator !=(NumericFormItemField field, decimal value) { return new NotEqualCondition(new FormItemFieldExpression(field.ItemField), new RealExpression(value)); }
		public static Condition operator !=(NumericFormItemField field, NumericModelField field2) { Entities.ModelField modelField2 = QueryableModelField.GetField(field2.Id); return new NotEqualCondition(new FormItemFieldExpression(field.ItemField), QueryableModelField.GetExpression(modelField2)); }
		public static Condition operator !=(NumericFormItemField field, NumericFormItemField field2) { return new NotEqualCondition(new FormItemFieldExpression(field.ItemField), new FormItemFieldExpression(field2.ItemField)); }
		/// <summary>
		/// C# requires the ordering operators in pairs (&lt;= with &gt;=, &lt; with &gt;). In every
		/// one of them the form item field becomes the left expression, and the overloads here take
		/// the field only on the left, so write field &gt; 3 rather than 3 &lt; field.
		/// </summary>
		public static Condition operator <=(NumericFormItemField field, int value) { return new LesserThanOrEqualCondition(new FormItemFieldExpression(field.ItemField), new IntegerExpression(value)); }
		public static Condition operator <=(NumericFormItemField field, decimal value) { return new LesserThanOrEqualCondition(new FormItemFieldExpression(field.ItemField), new RealExpression(value)); }
		public static Condition operator <(NumericFormItemField field, int value) { return new LesserThanCondition(new FormItemFieldExpression(field.ItemField), new IntegerExpression(value)); }
		public static Condition operator <(NumericFormItemField field, decimal value) { return new LesserThanCondition(new FormItemFieldExpression(field.ItemField), new RealExpression(value)); }
		public static Condition operator >=(NumericFormItemField field, int value) { return new GreaterThanOrEqualCondition(new FormItemFieldExpression(field.ItemField), new IntegerExpression(value)); }
		public static Condition operator >=(NumericFormItemField field, decimal value) { return new GreaterThanOrEqualCondition(new FormItemFieldExpression(field.ItemField), new RealExpression(value)); }
		public static Condition operator >(NumericFormItemField field, int value) { return new GreaterThanCondition(new FormItemFieldExpression(field.ItemField), new IntegerExpression(value)); }
		public static Condition operator >(NumericFormItemField field, decimal value) { return new GreaterThanCondition(new FormItemFieldExpression(field.ItemField), new RealExpression(value)); }
		public static Condition operator <=(NumericFormItemField field, NumericModelField field2) { Entities.ModelField modelField2 = QueryableModelField.GetField(field2.Id); return new LesserThanOrEqualCondition(new FormItemFieldExpression(field.ItemField), QueryableModelField.GetExpression(modelField2)); }
		public static Condition operator <(NumericFormItemField field, NumericModelField field2) { Entities.ModelField modelField2 = QueryableModelField.GetField(field2.Id); return new LesserThanCondition(new FormItemFieldExpression(field.ItemField), QueryableModelField.GetExpression(modelField2)); }
		public static Condition operator >=(NumericFormItemField field, NumericModelField field2) { Entities.ModelField modelField2 = QueryableModelField.GetField(field2.Id); return new GreaterThanOrEqualCondition(new FormItemFieldExpression(field.ItemField), QueryableModelField.GetExpression(modelField2)); }
		public static Condition operator >(NumericFormItemField field, NumericModelField field2) { Entities.ModelField modelField2 = QueryableModelField.GetField(field2.Id); return new GreaterThanCondition(new FormItemFieldExpression(field.ItemField), QueryableModelField.GetExpression(modelField2)); }
		public static Condition operator <=(NumericFormItemField field, NumericFormItemField field2) { return new LesserThanOrEqualCondition(new FormItemFieldExpression(field.ItemField), new FormItemFieldExpression(field2.ItemField)); }
		public static Condition operator <(NumericFormItemField field, NumericFormItemField field2) { return new LesserThanCondition(new FormItemFieldExpression(field.ItemField), new FormItemFieldExpression(field2.ItemField)); }
		public static Condition operator >=(NumericFormItemField field, NumericFormItemField field2) { return new GreaterThanOrEqualCondition(new FormItemFieldExpression(field.ItemField), new FormItemFieldExpression(field2.ItemField)); }
		public static Condition operator >(NumericFormItemField field, NumericFormItemField field2) { return new GreaterThanCondition(new FormItemFieldExpression(field.ItemField), new FormItemFieldExpression(field2.ItemField)); }
		/// <summary>
		/// In(1, 2, 3) picks this overload and wraps each value in its own IntegerExpression,
		/// keeping the given order and any duplicates. In(1, 2.5m) picks the decimal overload
		/// instead, since the int converts to decimal, and both values become RealExpressions. In()
		/// with no arguments gives an InCondition over an empty array.
		/// </summary>
		public Condition In(params int[] values) { FormItemFieldExpression field = new FormItemFieldExpression(ItemField); Expression[] expressions = values.Select(v => new IntegerExpression(v)).ToArray(); return new InCondition(field, expressions); }
		public Condition In(params decimal[] values) { FormItemFieldExpression field = new FormItemFieldExpression(ItemField); Expression[] expressions = values.Select(v => new RealExpression(v)).ToArray(); return new InCondition(field, expressions); }
	}
}
