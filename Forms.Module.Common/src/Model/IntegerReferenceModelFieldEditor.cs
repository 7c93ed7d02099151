/*
 * Holds an editable nullable integer whose meaning depends on the descriptor's Source. Init seeds
 * it from the default expression, and InternalValidate only enforces Mandatory. For a practician
 * source, the value is blanked in XML when practicians are ignored and is collected by
 * GetPracticianIds. For a form source, it is exchanged with SubFormIdentifier lists:
 * GetSubFormIdentifiers records the current value, and UpdateSubFormIds writes a new one back from
 * the matching entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Forms.Module.Common.Entities;
using Forms.Module.Contracts;
using System.Xml;
using PatientContextValue = Forms.Module.Contracts.PatientContextValue;

namespace Forms.Module.Common.Model
{
	/// <summary>
	/// Contrôleur représentant un entier sur une fiche d'édition.
	/// </summary>
	public sealed class IntegerReferenceModelFieldEditor : ModelFieldEditorBase, IIntegerModelFieldEditor
	{
		private readonly IntegerReferenceModelField m_descriptor;
		private int? m_value;

        public IntegerReferenceModelFieldEditor(ModelEditorBase editor, IntegerReferenceModelField descriptor) : base(editor)
        {
			m_descriptor = descriptor;
        }

		public override ModelField Descriptor
		{
			get { return m_descriptor; }
		}

		internal override void Init(EditionContext context)
		{
			if (m_descriptor.DefaultValue != null)
			{
				try
				{
					var value = m_descriptor.DefaultValue.Evaluate(context, Parent);
					if (value != null)
					{
						// Convert.ToInt32 uses the current culture here and rounds fractional
						// numbers to the nearest integer, ties to even. A failed conversion clears
						// the value.
						m_value = Convert.ToInt32(value);
					}
				}
				catch (Exception)
				{
					m_value = null;
				}
			}
		}

		public override object ExpressionValue
		{
			get { return m_value.HasValue ? (object)m_value.Value : null; }
		}

		protected override void InternalValidate()
		{
			if (! m_value.HasValue)
			{
				if (m_descriptor.Mandatory)
				{
					Errors.Add(new ValidationMessage("mandatoryError", "Ce champ est obligatoire"));
				}
			}
		}

		/// <summary>
		/// Valeur du champ, qui peut être modifié dans le contrôleur.
		/// </summary>
		public int? Value
		{
			get { return m_value; }
			set { m_value = value; }
		}

		internal override void ResetFieldValues(bool resetMultipleInsertion)
		{
			m_value = null;
		}

		public override ObjectNode GetData()
		{
			var result = new ObjectNode();
			if (m_value.HasValue) result.Add("value", new NumberNode(m_value.Value));
			else result.Add("value", NullNode.Instance);
			result.Add("errors", GetValidationErrors());
			return result;
		}

		public override void SetData(ObjectNode data)
		{
			// Three node kinds are accepted. A null node clears the value, and a number node loses
			// any fraction (3.7 gives 3). A string node is parsed with the current culture and
			// throws on non-numeric text. Any other node leaves the value unchanged.
			var valueNode = data["value"];
			if (valueNode is NullNode)
			{
				m_value = null;
			}
			else if (valueNode is NumberNode)
			{
				m_value = (int)((NumberNode)valueNode).Value;
			}
			else if (valueNode is StringNode)
			{
				m_value = int.Parse(((StringNode)valueNode).Value);
			}
		}

		public override void ToXml(XmlWriter writer, bool ignorePracticians)
		{
			// When practicians are to be ignored, a practician reference is written as an empty
			// value, so the identifier does not appear in the XML.
			if (m_descriptor.Source == IntegerReferenceSource.Practician && ignorePracticians)
				Convention.WriteNullableInteger(writer, m_descriptor.FilteredName, null);
			else
				Convention.WriteNullableInteger(writer, m_descriptor.FilteredName, m_value);
		}

		public override void FromXml(XmlElement element)
		{
			m_value = Convention.ReadNullableInteger(element);
		}

		internal override void GetPatientContextValues(EditionContext context, List<PatientContextValue> values)
		{
		}

		internal override void GetPracticianIds(HashSet<int> ids)
		{
			if (m_descriptor.Source == IntegerReferenceSource.Practician)
			{
				if (m_value.HasValue && !ids.Contains(m_value.Value))
				{
					ids.Add(m_value.Value);
				}
			}
		}

		public override void UpdateSubFormIds(List<SubFormIdentifier> identifiers)
		{
			if (m_descriptor.Source == IntegerReferenceSource.Form)
			{
				// An entry matches when both the parent's unique id and this field's name agree;
				// with no match the value is kept.
				var match = identifiers.FirstOrDefault(i => i.ModelUniqueId == Parent.UniqueId && i.FieldName == Name);
				if (match != null)
				{
					Value = match.FicheId;
				}
			}
		}

		public override void GetSubFormIdentifiers(List<SubFormIdentifier> identifiers)
		{
			if (m_descriptor.Source == IntegerReferenceSource.Form)
			{
				var id = new SubFormIdentifier()
				{					
					ModelUniqueId = Parent.UniqueId.Value,
					FicheId = Value,
					FieldName = Name
				};
				identifiers.Add(id);
			}
		}
	}
}
