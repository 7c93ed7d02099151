/*
 * Holds a stored string answer for one model field. ReadData loads the text and the base class
 * loads the field reference; WriteXmlValue writes the text under the field's FilteredName.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
	public sealed class StringModelFieldValue : ModelFieldValue
	{
		private string m_Value;

		public override void WriteXmlValue(XmlWriter writer)
		{
			// Field must be set, since its FilteredName is the XML name.
			Forms.Module.Contracts.Convention.WriteString(writer, this.Field.FilteredName, this.Value);
		}

		internal StringModelFieldValue(Dictionary<Guid, Entity> entities, Guid id)
			: base(entities, id)
		{
		}

		internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);
		}

		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
		{
			// Falls back to an empty string instead of null, unlike the integer value, whose
			// absent Value stays null.
			m_Value = ReadString(this, entities, element, "Value", string.Empty);
			base.ReadData(entities, element);
		}

		public string Value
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
