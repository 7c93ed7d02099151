/*
 * Describes a field whose value is an item of a nomenclature, stored on the client as the item's
 * $id. GetDefaultValueAngularExpression builds the client default from one of three sources, in
 * priority order: the first nomenclature item when FirstDefaultItem is set, then the default
 * expression, then the literal null. ReadData loads the nomenclature, default expression and flags
 * before the base class reads the rest. SetParent attaches the default expression beneath this
 * field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
	public sealed class NomenclatureModelField : ModelField, INomenclatureModelField
	{
		private Nomenclature m_Nomenclature;
		private Expression m_DefaultValue;
		private bool m_Mandatory;
		private bool m_FirstDefaultItem;
		private PracticianLabelFormat m_PracticianLabelFormat;

		public override string GetDefaultValueAngularExpression()
		{
			if (FirstDefaultItem)
			{
				StringBuilder builder = new StringBuilder();
				// The doubled braces emit a literal {}, giving (nomenclatures['…'].items[0] ||
				// {}).$id with the formatted nomenclature Guid inside the quotes. With an empty
				// item list, the fallback object yields an undefined $id rather than an error.
				builder.Append(string.Format("(nomenclatures['{0}'].items[0] || {{}}).$id", Convention.FormatGuid(this.Nomenclature.Id)));
				return builder.ToString();
			}
			else if (DefaultValue != null)
			{
				// An Integer default is taken as a practician id and passed, with the nomenclature
				// id, to fm_ex_practician_item, whose result's $id becomes the default. For
				// example, an expression e produces fm_ex_practician_item('…', e).$id.
				if (DefaultValue.Type == ExpressionType.Integer) //assume practician id
				{
					StringBuilder builder = new StringBuilder();
					builder.Append("fm_ex_practician_item('");
					builder.Append(Convention.FormatGuid(this.Nomenclature.Id));
					builder.Append("', ");
					DefaultValue.GetAngularExpression(builder);
					builder.Append(").$id");
					return builder.ToString();
				}
				else
				{
					// Any other type is assumed to evaluate to an item object already, so only its
					// $id is appended.
					return DefaultValue.GetAngularExpression() + ".$id";
				}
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
		/// Reads through Nomenclature, so Nomenclature must be set before this is used.
		/// </summary>
		public Guid NomenclatureId
		{
			get { return this.Nomenclature.Id; }
		}

		internal NomenclatureModelField(Dictionary<Guid, Entity> entities, Guid id)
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
			m_Nomenclature = ReadEntity<Nomenclature>(this, entities, element, "Nomenclature", null);
			m_DefaultValue = ReadEntity<Expression>(this, entities, element, "DefaultValue", null);
			m_Mandatory = ReadBool(this, entities, element, "Mandatory", false);
			m_FirstDefaultItem = ReadBool(this, entities, element, "FirstDefaultItem", false);
			m_PracticianLabelFormat = ReadEnum<PracticianLabelFormat>(this, entities, element, "PracticianLabelFormat", PracticianLabelFormat.LastNameFirstName);
			base.ReadData(entities, element);
		}

		public Nomenclature Nomenclature
		{
			get { return m_Nomenclature; }
			set { m_Nomenclature = value; }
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

		public bool FirstDefaultItem
		{
			get { return m_FirstDefaultItem; }
			set { m_FirstDefaultItem = value; }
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
