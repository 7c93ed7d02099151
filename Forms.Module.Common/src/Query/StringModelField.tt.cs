/*
 * A string field of a model, referenced by Guid. Each operator resolves the entity field through
 * GetField, finds its enclosing Entities.Model with GetAncestor, and wraps both in a
 * ModelFieldExpression. Comparisons yield an EqualCondition or NotEqualCondition against a string
 * literal or another StringModelField. Numeric and boolean operands go through ToString first, and
 * In builds an InCondition over string literals.
 */
using Forms.Module.Contracts;
using Forms.Module.Contracts.Query;
using System;
using System.Linq;

using IModelField = Forms.Module.Contracts.IModelField;
using IModel = Forms.Module.Contracts.IModel;


namespace Forms.Module.Common.Query
{
	public class StringModelField : QueryableModelField
	{
		public StringModelField(Guid id)
			: base(id)
		{
		}
	
		public static Condition operator ==(StringModelField field, String value)
		{
			// The stored id is resolved to the entity field each time an operator runs; nothing is
			// cached.
			var f = GetField(field.m_id);
			// The expression needs the model that contains the field, found by walking up its
			// ancestors.
			var m = f.GetAncestor<Entities.Model>();
			return new EqualCondition(new ModelFieldExpression(m, f), new StringExpression(value));
		}
		
		public static Condition operator ==(StringModelField field, Int32 value)
		{
			// For example, field == 3 becomes an EqualCondition against the text "3".
			return field == value.ToString();
		}
		
		public static Condition operator ==(StringModelField field, Decimal value)
		{
			return field == value.ToString();
		}
		
		public static Condition operator ==(StringModelField field, Boolean value)
		{
			return field == value.ToString();
		}
		
		public static Condition operator ==(StringModelField field, StringModelField field2)
		{
			var f1 = GetField(field.m_id);
			var f2 = GetField(field2.m_id);
			var m = f1.GetAncestor<Entities.Model>();
			// Both sides are paired with the model m, which is found from the first field only.
			return new EqualCondition(new ModelFieldExpression(m, f1), new ModelFieldExpression(m, f2));
		}
		
	
		public static Condition operator !=(StringModelField field, String value)
		{
			var f = GetField(field.m_id);
			var m = f.GetAncestor<Entities.Model>();
			return new NotEqualCondition(new ModelFieldExpression(m, f), new StringExpression(value));
		}
		
		public static Condition operator !=(StringModelField field, Int32 value)
		{
			return field != value.ToString();
		}
		
		public static Condition operator !=(StringModelField field, Decimal value)
		{
			return field != value.ToString();
		}
		
		public static Condition operator !=(StringModelField field, Boolean value)
		{
			// Compares against "True" or "False", as produced by Boolean.ToString.
			return field != value.ToString();
		}
		
		public static Condition operator !=(StringModelField field, StringModelField field2)
		{
			var f1 = GetField(field.m_id);
			var f2 = GetField(field2.m_id);
			var m = f1.GetAncestor<Entities.Model>();
			// Like the == overload, both expressions use the first field's model.
			return new NotEqualCondition(new ModelFieldExpression(m, f1), new ModelFieldExpression(m, f2));
		}

		public Condition In(params String[] values)
		{
			var field = GetField(m_id);
			var m = field.GetAncestor<Entities.Model>();
			var exp = new ModelFieldExpression(m, field);
			var sExps = values.Select(v => new StringExpression(v)).ToArray();
			// With no values this gives an empty InCondition; a null array throws in Select.
			return new InCondition(exp, sExps);
		}
	}
}
