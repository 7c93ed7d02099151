/*
 * Describes a table field built on a nested Model read from XML. SetParent makes that model a
 * child of this field.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
	public sealed class TableField : ModelField, ITableField
	{
		private Model m_Model;

		/// <summary>
		/// No default is read for a table, so the client gets the literal null.
		/// </summary>
		public override string GetDefaultValueAngularExpression()
		{
			return "null";
		}

		/// <summary>
		/// Only this field is listed; the fields inside the nested model are not added.
		/// </summary>
		internal override void GetReferencedFields(List<ModelField> fields)
		{
			if (!fields.Contains(this))
			{
				fields.Add(this);
			}
		}

		internal TableField(Dictionary<Guid, Entity> entities, Guid id)
			: base(entities, id)
		{
		}

		internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);
			// Reparenting after the base call ties the nested model to this field itself.
			if (m_Model != null) m_Model.SetParent(this);
		}

		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
		{
			m_Model = ReadEntity<Model>(this, entities, element, "Model", null);
			base.ReadData(entities, element);
		}

		public Model Model
		{
			get { return m_Model; }
			set { m_Model = value; }
		}

		public override void Accept(IEntityVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override T Accept<T>(IEntitySwitch<T> s)
		{
			return s.Get(this);
		}


		public override void Accept(IModelFieldVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override T Accept<T>(IModelFieldSwitch<T> s)
		{
			return s.Get(this);
		}
	}
}
