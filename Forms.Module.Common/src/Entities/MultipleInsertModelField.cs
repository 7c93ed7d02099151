/*
 * Describes an insert field that can hold several inserted models, bounded by MinCount and
 * MaxCount read from XML. Models exposes the model of each insert in the inherited References.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
	public sealed class MultipleInsertModelField : InsertModelField, IMultipleInsertModelField
	{
		private int m_MinCount;
		private int m_MaxCount;

		public override string GetDefaultValueAngularExpression()
		{
			return "null";
		}

		IEnumerable<IModel> IMultipleInsertModelField.Models
		{
			// ToArray builds a new array on each call, so callers get a snapshot of References at
			// that moment.
			get { return this.References.Select(r => r.Insert.Model).ToArray(); }
		}

		/// <summary>
		/// Only this field is added; the inserted models are not scanned for their fields.
		/// </summary>
		internal override void GetReferencedFields(List<ModelField> fields)
		{
			if (!fields.Contains(this))
			{
				fields.Add(this);
			}
		}


		internal MultipleInsertModelField(Dictionary<Guid, Entity> entities, Guid id)
			: base(entities, id)
		{
		}

		internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);
		}

		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
		{
			// The count limits fall back to 0 and int.MaxValue, which places no practical cap on
			// the number of inserts.
			m_MinCount = ReadInt(this, entities, element, "MinCount", 0);
			m_MaxCount = ReadInt(this, entities, element, "MaxCount", int.MaxValue);
			base.ReadData(entities, element);
		}

		public int MinCount
		{
			get { return m_MinCount; }
			set { m_MinCount = value; }
		}

		public int MaxCount
		{
			get { return m_MaxCount; }
			set { m_MaxCount = value; }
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
