/*
 * Query builder for a string field of a form item. The overloaded == and != operators return
 * Condition objects rather than booleans: each pairs a FormItemFieldExpression over the wrapped
 * ItemField with either a StringExpression or a model field's expression. Int32, Decimal and
 * Boolean operands are turned into text with ToString and sent through the String overload, so
 * every comparison is textual. In builds an InCondition over a list of string literals.
 */
using Forms.Module.Contracts;
using Forms.Module.Contracts.Query;
using System;
using System.Linq;
using System.Xml;
using DataNode = Forms.Module.Contracts.DataNode;
using DataNodeExtensions = Forms.Module.Contracts.DataNodeExtensions;
using IModelField = Forms.Module.Contracts.IModelField;
using IModel = Forms.Module.Contracts.IModel;
using IModule = Forms.Module.Contracts.IModule;
using ObjectNode = Forms.Module.Contracts.ObjectNode;
using XmlNode = System.Xml.XmlNode;

namespace Forms.Module.Common.Query
{
	public class StringFormItemField : ContextFormItemField
	{
		public StringFormItemField(FormItemField itemField)
			: base(itemField)
		{
		}
	
		/// <summary>
		/// Nothing is compared here; the result is a condition node for the query.
		/// </summary>
		public static Condition operator ==(StringFormItemField field, String value)
		{
			return new EqualCondition(new FormItemFieldExpression(field.ItemField), new StringExpression(value));
		}
		
		public static Condition operator ==(StringFormItemField field, Int32 value)
		{
			// For example, field == 42 becomes an EqualCondition against the StringExpression
			// "42".
			return field == value.ToString();
		}
		
		public static Condition operator ==(StringFormItemField field, Decimal value)
		{
			// Decimal.ToString follows the current culture, so 1.5m can become "1,5".
			return field == value.ToString();
		}
		
		public static Condition operator ==(StringFormItemField field, Boolean value)
		{
			// Boolean.ToString yields "True" or "False".
			return field == value.ToString();
		}
		
		public static Condition operator ==(StringFormItemField field, StringModelField field2)
		{
			// The other operand's Id is resolved to its entity field, and QueryableModelField
			// turns that field into the right-hand expression.
			var f = QueryableModelField.GetField(field2.Id);
			return new EqualCondition(new FormItemFieldExpression(field.ItemField), QueryableModelField.GetExpression(f));
		}
		
	
		public static Condition operator !=(StringFormItemField field, String value)
		{
			return new NotEqualCondition(new FormItemFieldExpression(field.ItemField), new StringExpression(value));
		}
		
		public static Condition operator !=(StringFormItemField field, Int32 value)
		{
			return field != value.ToString();
		}
		
		public static Condition operator !=(StringFormItemField field, Decimal value)
		{
			return field != value.ToString();
		}
		
		public static Condition operator !=(StringFormItemField field, Boolean value)
		{
			return field != value.ToString();
		}
		
		/// <summary>
		/// The same resolution as the == overload, wrapped in a NotEqualCondition.
		/// </summary>
		public static Condition operator !=(StringFormItemField field, StringModelField field2)
		{
			var f = QueryableModelField.GetField(field2.Id);
			return new NotEqualCondition(new FormItemFieldExpression(field.ItemField), QueryableModelField.GetExpression(f));
		}

		/// <summary>
		/// Calling In with no arguments gives an InCondition with no values; a null array makes
		/// Select throw ArgumentNullException.
		/// </summary>
		public Condition In(params String[] values)
		{
			var exp = new FormItemFieldExpression(ItemField);
			var sExps = values.Select(v => new StringExpression(v)).ToArray();
			return new InCondition(exp, sExps);
		}
	}
}
