/*
 * Exposes a read-only text computed from the descriptor's formula; Init defers to Validate, and
 * InternalValidate evaluates the formula against the parent's edition context. Any non-null result
 * is turned into text with the invariant culture and cut to the descriptor's maximum length. A
 * null result or a failed conversion leaves null. GetData sends a string node or a null node, and
 * ToXml writes the stored text.
 */
using System;
using System.Collections.Generic;
using Forms.Module.Common.Entities;
using Forms.Module.Contracts;
using Forms.Module.Common.Nomenclature;
using System.Xml;
using PatientContextValue = Forms.Module.Contracts.PatientContextValue;

namespace Forms.Module.Common.Model
{
	/// <summary>
	/// Contrôleur représentant un champ texte calculé du modèle métier.
	/// </summary>
	public sealed class ComputedStringModelFieldEditor : ComputedModelFieldEditorBase
	{
		private readonly ComputedStringModelField m_descriptor;
		private string m_value;

        public ComputedStringModelFieldEditor(ModelEditorBase parent, ComputedStringModelField descriptor)
			: base(parent)
        {
			m_descriptor = descriptor;
        }

		internal override void Init(EditionContext context)
		{
            Validate();
        }

		public string Value
		{
			get { return m_value; }
		}

		internal override void ResetFieldValues(bool resetMultipleInsertion)
		{
			m_value = null;
		}

		public override object ExpressionValue
		{
			get{ return m_value; }
		}

		public override ModelField Descriptor
		{
			get { return m_descriptor; }
		}

		public override ObjectNode GetData()
		{
			var result = new ObjectNode();
			result.Add("value", m_value != null ? (DataNode)new StringNode(m_value) : NullNode.Instance);
			result.Add("errors", GetValidationErrors());
			return result;
		}

		protected override void InternalValidate()
		{
			EditionContext context = Parent.EditionContext;
			object value = m_descriptor.Formula.Evaluate(context, Parent);
			if (value == null)
			{
				m_value = null;
			}
			else
			{
				try
				{
					// The invariant culture keeps numbers formatted the same on every machine, for
					// example 1.5 rather than 1,5.
					m_value = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
					// Longer text is truncated, not rejected: with MaxLength 5, abcdefgh is stored
					// as abcde.
					if (m_value != null && m_value.Length > m_descriptor.MaxLength)
					{
						m_value = m_value.Substring(0, m_descriptor.MaxLength);
					}
				}
				catch
				{
					m_value = null;
				}
			}
		}

		public override void ToXml(XmlWriter writer, bool ignorePracticians)
		{
			Convention.WriteString(writer, m_descriptor.FilteredName, m_value);
		}

		internal override void GetPatientContextValues(EditionContext context, List<PatientContextValue> values)
		{
		}
	}
}
