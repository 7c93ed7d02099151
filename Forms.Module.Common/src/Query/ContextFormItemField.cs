/*
 * Base for the typed form item field wrappers. It holds the FormItemField given at construction
 * and turns it into ascending or descending sort keys or a null test, while subclasses build their
 * comparison operators on ItemField.
 */
using Forms.Module.Contracts;
using Forms.Module.Contracts.Query;

namespace Forms.Module.Common.Query
{
	public abstract class ContextFormItemField
	{
		private readonly FormItemField m_itemField;

		public ContextFormItemField(FormItemField itemField)
		{
			m_itemField = itemField;
		}

		internal FormItemField ItemField
		{
			get { return m_itemField; }
		}

		public SortedFormItemField Ascending
		{
			get
			{
				return new SortedFormItemField(m_itemField, Direction.Ascending);
			}
		}

		public SortedFormItemField Descending
		{
			get
			{
				return new SortedFormItemField(m_itemField, Direction.Descending);
			}
		}

		/// <summary>
		/// Every read of this property builds a new EqualCondition against a NullExpression.
		/// </summary>
		public Condition IsNull
		{
			get
			{
				return new EqualCondition(
					new FormItemFieldExpression(m_itemField),
					new NullExpression());
			}
		}
	}
}
