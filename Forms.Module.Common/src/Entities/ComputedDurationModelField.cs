/*
 * Describes a computed duration field: the inherited Formula supplies the value as an Angular
 * expression, and MinValue and MaxValue bound it as TimeSpans read from XML. ReadData reads both
 * bounds before delegating to the base class. GetReferencedFields returns the formula's fields
 * followed by this one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
	public sealed class ComputedDurationModelField : ComputedModelField, IDurationModelField
	{
		private System.TimeSpan m_MinValue;
		private System.TimeSpan m_MaxValue;

		public bool Mandatory
		{
			get
			{
				return false;
			}
		}

		public override string GetAngularExpression()
		{
			if (Formula != null)
			{
				return Formula.GetAngularExpression();
			}
			else
			{
				return "null";
			}
		}

		/// <summary>
		/// The Contains check stops this field from being added twice when several expressions
		/// reference it.
		/// </summary>
		internal override void GetReferencedFields(List<ModelField> fields)
		{
			if (Formula != null) Formula.GetReferencedFields(fields);
			if (!fields.Contains(this))
			{
				fields.Add(this);
			}
		}

		internal ComputedDurationModelField(Dictionary<Guid, Entity> entities, Guid id)
			: base(entities, id)
		{
		}

		internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);
		}

		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
		{
			// The fallbacks give a range from zero to 23:59:59, one second short of a full day.
			// For example, a duration of 24:00:00 exceeds the default MaxValue by one second.
			m_MinValue = ReadDuration(this, entities, element, "MinValue", System.TimeSpan.Zero);
			m_MaxValue = ReadDuration(this, entities, element, "MaxValue", new System.TimeSpan(0, 23, 59, 59, 0));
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

		public override void Accept(IEntityVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override T Accept<T>(IEntitySwitch<T> s)
		{
			return s.Get(this);
		}

		public override void Accept(IComputedModelFieldVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override void Accept(IModelFieldVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override T Accept<T>(IComputedModelFieldSwitch<T> s)
		{
			return s.Get(this);
		}

		public override T Accept<T>(IModelFieldSwitch<T> s)
		{
			return s.Get(this);
		}
	}
}
