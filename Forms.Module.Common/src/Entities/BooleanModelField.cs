/*
 * Describes an editable true/false form field whose optional default is an expression read from
 * XML. ReadData loads the default, and SetParent attaches it beneath this field.
 * GetDefaultValueAngularExpression renders it for the client, and GetReferencedFields collects the
 * fields it depends on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
	public sealed class BooleanModelField : ModelField, IBooleanModelField
	{
		private Expression m_DefaultValue;

		/// <summary>
		/// Always true, unlike the other editable fields here, which read their Mandatory flag from
		/// the data.
		/// </summary>
		public bool Mandatory
		{
			get
			{
				return true;
			}
		}

		public override string GetDefaultValueAngularExpression()
		{
			if (DefaultValue != null)
			{
				return DefaultValue.GetAngularExpression();
			}
			else
			{
				return "null";
			}
		}

		/// <summary>
		/// Adds the default expression's fields first and then this field, so dependencies come
		/// before it in the list. The Contains check keeps the list free of repeats.
		/// </summary>
		internal override void GetReferencedFields(List<ModelField> fields)
		{
			if (DefaultValue != null) DefaultValue.GetReferencedFields(fields);
			if (!fields.Contains(this))
			{
				fields.Add(this);
			}
		}

		internal BooleanModelField(Dictionary<Guid, Entity> entities, Guid id)
			: base(entities, id)
		{
		}

		internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);
			if (m_DefaultValue != null) m_DefaultValue.SetParent(this);
		}

		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
		{
			m_DefaultValue = ReadEntity<Expression>(this, entities, element, "DefaultValue", null);
			base.ReadData(entities, element);
		}

		public Expression DefaultValue
		{
			get { return m_DefaultValue; }
			set { m_DefaultValue = value; }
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
