/*
 * Holds a stored nullable integer answer for one model field. ReadData loads the value and the
 * base class loads the field reference; WriteXmlValue then emits the value under the field's
 * FilteredName.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
	public sealed class IntegerModelFieldValue : ModelFieldValue
	{
		/// <summary>
		/// Null means no value was recorded; it is also the fallback when the data has no Value
		/// element.
		/// </summary>
		private int? m_Value;

		public override void WriteXmlValue(XmlWriter writer)
		{
			// Field must be set, because its FilteredName is used as the XML name.
			Forms.Module.Contracts.Convention.WriteNullableInteger(writer, this.Field.FilteredName, this.Value);
		}

		internal IntegerModelFieldValue(Dictionary<Guid, Entity> entities, Guid id)
			: base(entities, id)
		{
		}

		internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);
		}

		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
		{
			m_Value = ReadNullableInt(this, entities, element, "Value", null);
			base.ReadData(entities, element);
		}

		public int? Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}

		public override void Accept(IEntityVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override T Accept<T>(IEntitySwitch<T> s)
		{
			return s.Get(this);
		}


		public override void Accept(IModelFieldValueVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override T Accept<T>(IModelFieldValueSwitch<T> s)
		{
			return s.Get(this);
		}
	}
}
