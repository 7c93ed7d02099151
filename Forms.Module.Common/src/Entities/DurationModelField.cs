/*
 * Describes an editable duration field with a TimeSpan range, a Mandatory flag and an optional
 * default expression, all read from XML in ReadData before the base class reads the rest.
 * SetParent makes the default expression a child of this field. Its Angular text becomes the
 * field's default on the client, and its referenced fields come ahead of this one in
 * GetReferencedFields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
	public sealed class DurationModelField : ModelField, IDurationModelField
	{
		private System.TimeSpan m_MinValue;
		private System.TimeSpan m_MaxValue;
		private Expression m_DefaultValue;
		private bool m_Mandatory;

		/// <summary>
		/// Yields the literal text null when no default is set, so the client starts with an empty
		/// value.
		/// </summary>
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
			if (DefaultValue != null) DefaultValue.GetReferencedFields(fields);
			if (!fields.Contains(this))
			{
				fields.Add(this);
			}
		}

		internal DurationModelField(Dictionary<Guid, Entity> entities, Guid id)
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
			// The fallbacks give a range from zero to 23:59:59, so a value of exactly one day lies
			// one second above the default MaxValue.
			m_MinValue = ReadDuration(this, entities, element, "MinValue", System.TimeSpan.Zero);
			m_MaxValue = ReadDuration(this, entities, element, "MaxValue", new System.TimeSpan(0, 23, 59, 59, 0));
			m_DefaultValue = ReadEntity<Expression>(this, entities, element, "DefaultValue", null);
			m_Mandatory = ReadBool(this, entities, element, "Mandatory", false);
			base.ReadData(entities, element);
		}

		public System.TimeSpan MinValue
		{
			get { return m_MinValue; }
			set { m_MinValue = value; }
		}

		public System.TimeSpan MaxValue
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
