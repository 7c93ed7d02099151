/*
 * Abstract base for a stored value of one model field. It reads the Field reference from XML and
 * leaves each subclass to read its own value and write it with WriteXmlValue.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
	public abstract class ModelFieldValue : Entity
	{
		private ModelField m_Field;

		public abstract void WriteXmlValue(XmlWriter writer);

		/// <summary>
		/// Visitor and switch dispatch over the concrete value kinds.
		/// </summary>
		public abstract void Accept(IModelFieldValueVisitor visitor);
		public abstract T Accept<T>(IModelFieldValueSwitch<T> s);

		internal ModelFieldValue(Dictionary<Guid, Entity> entities, Guid id)
			: base(entities, id)
		{
		}

		internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);
		}

		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
		{
			m_Field = ReadEntity<ModelField>(this, entities, element, "Field", null);
			base.ReadData(entities, element);
		}

		public ModelField Field
		{
			get { return m_Field; }
			set { m_Field = value; }
		}
	}
}
