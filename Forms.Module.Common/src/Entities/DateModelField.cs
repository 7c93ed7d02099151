/*
 * Describes an editable date field with a date range, a Mandatory flag and an optional default
 * expression, all read from XML. ReadData fills these fields and then lets the base class read its
 * part. SetParent attaches the default expression beneath this field;
 * GetDefaultValueAngularExpression renders that expression for the client, and GetReferencedFields
 * scans it for dependencies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
	public sealed class DateModelField : ModelField, IDateModelField
	{
		private DateTime m_MinValue;
		private DateTime m_MaxValue;
		private Expression m_DefaultValue;
		/// <summary>
		/// Read from the data with false as the fallback, unlike the boolean field, whose Mandatory
		/// is fixed at true.
		/// </summary>
		private bool m_Mandatory;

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

		internal override void GetReferencedFields(List<ModelField> fields)
		{
			if (DefaultValue != null)
			{
				DefaultValue.GetReferencedFields(fields);
			}
			if (!fields.Contains(this))
			{
				fields.Add(this);
			}
		}

		internal DateModelField(Dictionary<Guid, Entity> entities, Guid id)
			: base(entities, id)
		{
		}

		/// <summary>
		/// The base parent is set first, then the default expression is reparented to this field.
		/// The expression's parent is therefore the field itself, not the field's container.
		/// </summary>
		internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);
			if (m_DefaultValue != null) m_DefaultValue.SetParent(this);
		}

		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
		{
			m_MinValue = ReadDate(this, entities, element, "MinValue", DateTime.MinValue);
			// An absent MaxValue leaves the upper bound open.
			m_MaxValue = ReadDate(this, entities, element, "MaxValue", DateTime.MaxValue);
			m_DefaultValue = ReadEntity<Expression>(this, entities, element, "DefaultValue", null);
			m_Mandatory = ReadBool(this, entities, element, "Mandatory", false);
			base.ReadData(entities, element);
		}

		public DateTime MinValue
		{
			get { return m_MinValue; }
			set { m_MinValue = value; }
		}

		public DateTime MaxValue
		{
			get { return m_MaxValue; }
			set { m_MaxValue = value; }
		}

		public Expression DefaultValue
		{
			get { return m_DefaultValue; }
			set { m_DefaultValue = value; }
		}

		public bool Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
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
