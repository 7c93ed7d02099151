/*
 * Integer-typed form item field that declares only a constructor, so all of its query behavior is
 * inherited from NumericFormItemField.
 */
using Forms.Module.Contracts;
using Forms.Module.Contracts.Query;

namespace Forms.Module.Common.Query
{
	public class IntegerFormItemField : NumericFormItemField
	{
		public IntegerFormItemField(FormItemField itemField)
			: base(itemField)
		{ 
		}
	}
}
