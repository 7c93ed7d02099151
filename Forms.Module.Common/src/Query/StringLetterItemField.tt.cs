/*
 * Query builder for a string field of a letter item, built like its form counterpart but around a
 * LetterItemFieldExpression. The == and != overloads return condition objects instead of booleans,
 * comparing the wrapped ItemField either with a StringExpression or with the expression of a
 * StringModelField. Int32, Decimal and Boolean values are converted with ToString and routed
 * through the String overload, and In produces an InCondition over string literals.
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
	public class StringLetterItemField : ContextLetterItemField
	{
		public StringLetterItemField(LetterItemField itemField)
			: base(itemField)
		{
		}
	
		/// <summary>
		/// Builds an EqualCondition node; no comparison happens at this point.
		/// </summary>
		public static Condition operator ==(StringLetterItemField field, String value)
		{
			return new EqualCondition(new LetterItemFieldExpression(field.ItemField), new StringExpression(value));
		}
		
		public static Condition operator ==(StringLetterItemField field, Int32 value)
		{
			// For example, field == 7 turns into an EqualCondition against the text "7".
			return field == value.ToString();
		}
		
		public static Condition operator ==(StringLetterItemField field, Decimal value)
		{
			// The culture-dependent ToString means the decimal separator follows the current
			// culture.
			return field == value.ToString();
		}
		
		public static Condition operator ==(StringLetterItemField field, Boolean value)
		{
			// Compares against "True" or "False".
			return field == value.ToString();
		}
		
		public static Condition operator ==(StringLetterItemField field, StringModelField field2)
		{
			// The model field is found by its Id, and its expression comes from
			// QueryableModelField.
			var f = QueryableModelField.GetField(field2.Id);
			return new EqualCondition(new LetterItemFieldExpression(field.ItemField), QueryableModelField.GetExpression(f));
		}
		
	
		public static Condition operator !=(StringLetterItemField field, String value)
		{
			// Builds a NotEqualCondition against a literal, the counterpart of the == overload
			// above.
			return new NotEqualCondition(new LetterItemFieldExpression(field.ItemField), new StringExpression(value));
		}
		
		public static Condition operator !=(StringLetterItemField field, Int32 value)
		{
			return field != value.ToString();
		}
		
		public static Condition operator !=(StringLetterItemField field, Decimal value)
		{
			return field != value.ToString();
		}
		
		public static Condition operator !=(StringLetterItemField field, Boolean value)
		{
			return field != value.ToString();
		}
		
		public static Condition operator !=(StringLetterItemField field, StringModelField field2)
		{
			var f = QueryableModelField.GetField(field2.Id);
			// The model-field side is resolved the same way as in the == overload.
			return new NotEqualCondition(new LetterItemFieldExpression(field.ItemField), QueryableModelField.GetExpression(f));
		}

		/// <summary>
		/// Each value becomes its own StringExpression; a null array throws in Select.
		/// </summary>
		public Condition In(params String[] values)
		{
			var exp = new LetterItemFieldExpression(ItemField);
			var sExps = values.Select(v => new StringExpression(v)).ToArray();
			return new InCondition(exp, sExps);
		}
	}
}
