/*
 * Describes an integer field whose value refers to an item from a source, by default a practician.
 * It also holds an optional default expression, a Mandatory flag and a label format, all read from
 * XML. Seen through IIntegerModelField, it reports the full int range and says whether it holds a
 * practician id. SetParent attaches the default expression beneath this field, and
 * GetReferencedFields lists that expression's fields before this one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
	public sealed class IntegerReferenceModelField : ModelField, IIntegerModelField
	{
		private IntegerReferenceSource m_Source;
		private Expression m_DefaultValue;
		private bool m_Mandatory;
		private PracticianLabelFormat m_PracticianLabelFormat;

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

		/// <summary>
		/// True only when Source is Practician; any other source gives false.
		/// </summary>
		bool IIntegerModelField.IsUsedAsPracticianId
		{
			get { return this.Source == IntegerReferenceSource.Practician; }
		}

		/// <summary>
		/// No range is stored, so the two bounds are the extremes of int: int.MinValue here and
		/// int.MaxValue below.
		/// </summary>
		int IIntegerModelField.MinValue
		{
			get { return int.MinValue; }
		}
		int IIntegerModelField.MaxValue
		{
			get { return int.MaxValue; }
		}

		internal IntegerReferenceModelField(Dictionary<Guid, Entity> entities, Guid id)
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
			// Source falls back to Practician and the label format to LastNameFirstName. A field
			// with neither element therefore reports IsUsedAsPracticianId as true.
			m_Source = ReadEnum<IntegerReferenceSource>(this, entities, element, "Source", IntegerReferenceSource.Practician);
			m_DefaultValue = ReadEntity<Expression>(this, entities, element, "DefaultValue", null);
			m_Mandatory = ReadBool(this, entities, element, "Mandatory", false);
			m_PracticianLabelFormat = ReadEnum<PracticianLabelFormat>(this, entities, element, "PracticianLabelFormat", PracticianLabelFormat.LastNameFirstName);
			base.ReadData(entities, element);
		}

		public IntegerReferenceSource Source
		{
			get { return m_Source; }
			set { m_Source = value; }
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

		public PracticianLabelFormat PracticianLabelFormat
		{
			get { return m_PracticianLabelFormat; }
			set { m_PracticianLabelFormat = value; }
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
