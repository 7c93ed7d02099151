/*
 * Exposes a read-only date computed from the descriptor's formula. Init defers to Validate, and
 * InternalValidate evaluates the formula with the parent's edition context, converts the result
 * with the invariant culture and clamps it to the descriptor's range. A null or unconvertible
 * result leaves the value null, which GetData and ToXml pass on as is.
 */
using System;
using System.Collections.Generic;
using Forms.Module.Common.Entities;
using Forms.Module.Contracts;
using System.Xml;
using PatientContextValue = Forms.Module.Contracts.PatientContextValue;

namespace Forms.Module.Common.Model
{
	/// <summary>
	/// Contrôleur représentant un champ date calculé du modèle métier.
	/// </summary>
	public sealed class ComputedDateModelFieldEditor : ComputedModelFieldEditorBase, IDateModelFieldEditor
	{
		private readonly ComputedDateModelField m_descriptor;
		private DateTime? m_value;

        public ComputedDateModelFieldEditor(ModelEditorBase parent, ComputedDateModelField descriptor)
            : base(parent)
        {
			m_descriptor = descriptor;
        }

		public override object ExpressionValue
		{
			get { return m_value.HasValue ? ((object)m_value.Value) : null; }
		}

		public DateTime? Value
		{
			get { return m_value; }
		}

		internal override void ResetFieldValues(bool resetMultipleInsertion)
		{
			m_value = null;
		}

		public override ModelField Descriptor
		{
			get { return m_descriptor; }
		}

		internal override void Init(EditionContext context)
		{
				Validate();
		}

		public override ObjectNode GetData()
		{
			var result = new ObjectNode();
			result.Add("value", m_value);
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
					// The invariant culture means a text result is parsed with fixed formats, not
					// the server's locale. A value that is neither a date nor parseable text
					// throws and is caught below.
					m_value = Convert.ToDateTime(value, System.Globalization.CultureInfo.InvariantCulture);
					if (m_value.HasValue)
					{
						// Dates are clamped instead of rejected: a date before MinValue becomes
						// MinValue and one after MaxValue becomes MaxValue, so this method records
						// no range error.
						if (m_value < m_descriptor.MinValue)
							m_value = m_descriptor.MinValue;
						else if (m_value > m_descriptor.MaxValue)
							m_value = m_descriptor.MaxValue;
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
			Convention.WriteNullableDateTime(writer, m_descriptor.FilteredName, m_value);
		}

		internal override void GetPatientContextValues(EditionContext context, List<PatientContextValue> values)
		{
		}
	}
}
