/*
 * Describes a computed date field whose value is the inherited Formula rendered as an Angular
 * expression. MinValue and MaxValue give a date range read from XML. ReadData reads the two bounds
 * before handing the element to the base class, and GetReferencedFields lists the formula's fields
 * ahead of this one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
	public sealed class ComputedDateModelField : ComputedModelField, IDateModelField
	{
		/// <summary>
		/// Lower bound of the range, read with DateTime.MinValue as the fallback, so no date is
		/// excluded from below.
		/// </summary>
		private DateTime m_MinValue;
		private DateTime m_MaxValue;

		public bool Mandatory
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the literal text null, not a C# null, when Formula is unset, so the generated
		/// client code still has a value to assign.
		/// </summary>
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

		internal override void GetReferencedFields(List<ModelField> fields)
		{
			if (Formula != null) Formula.GetReferencedFields(fields);
			if (!fields.Contains(this))
			{
				fields.Add(this);
			}
		}

		internal ComputedDateModelField(Dictionary<Guid, Entity> entities, Guid id)
			: base(entities, id)
		{
		}

		internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);
		}

		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
		{
			m_MinValue = ReadDate(this, entities, element, "MinValue", DateTime.MinValue);
			// Same open range as the editable date field: DateTime.MinValue up to DateTime.MaxValue.
			m_MaxValue = ReadDate(this, entities, element, "MaxValue", DateTime.MaxValue);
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
