/*
 * Holds an editable duration field. Init seeds the value from the descriptor's default expression,
 * and callers change it through Value, SetData or FromXml. InternalValidate checks the value
 * against the Mandatory flag and the descriptor's bounds, adding messages to Errors. GetData and
 * ToXml send the stored value out, null when empty.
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
	/// Contrôleur représentant un champ durée sur une fiche d'édition.
	/// </summary>
	public sealed class DurationModelFieldEditor : ModelFieldEditorBase
	{
		private readonly DurationModelField m_descriptor;
		private TimeSpan? m_value;

        public DurationModelFieldEditor(ModelEditorBase editor, DurationModelField descriptor) : base(editor)
        {
			m_descriptor = descriptor;
        }

		internal override void Init(EditionContext context)
		{
			if (m_descriptor.DefaultValue != null)
			{
				try
				{
					// A null default leaves the value as it was. A result that is not a boxed
					// TimeSpan makes the cast throw, and the catch clears the value.
					var value = m_descriptor.DefaultValue.Evaluate(context, Parent);
					if (value != null)
					{
						m_value = (TimeSpan)value;
					}
				}
				catch (Exception)
				{
					m_value = null;
				}
			}
		}

		public override ModelField Descriptor
		{
			get { return m_descriptor; }
		}

		public override object ExpressionValue
		{
			get { return m_value.HasValue ? ((object)m_value.Value) : null; }
		}

		protected override void InternalValidate()
		{
			// An empty value returns early, so the range check below runs only on a set value.
			// Emptiness is an error only when the field is mandatory.
			if (!m_value.HasValue)
			{
				if (m_descriptor.Mandatory)
				{
					Errors.Add(new ValidationMessage("mandatoryError", "Ce champ est obligatoire"));
				}
				return;
			}
			// Bounds are inclusive and the value is not clamped. With bounds 00:00:00 and
			// 02:00:00, a value of 03:00:00 stays stored and yields minMaxError, while 02:00:00
			// passes.
			if (m_value < m_descriptor.MinValue || m_value > m_descriptor.MaxValue)
			{
				Errors.Add(new ValidationMessage("minMaxError", string.Format("La valeur doit être comprise entre {0:g} et {1:g}", m_descriptor.MinValue, m_descriptor.MaxValue)));
			}
		}

		/// <summary>
		/// Valeur du champ, qui peut être modifié dans le contrôleur.
		/// </summary>
		public TimeSpan? Value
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
			result.Add("value", m_value);
			result.Add("errors", GetValidationErrors());
			return result;
		}

		public override void SetData(ObjectNode data)
		{
			m_value = data.GetDuration("value");
		}

		public override void ToXml(XmlWriter writer, bool ignorePracticians)
		{
			Convention.WriteNullableTimeSpan(writer, m_descriptor.FilteredName, m_value);
		}

		public override void FromXml(XmlElement element)
		{
			m_value = Convention.ReadNullableTimeSpan(element);
		}

		internal override void GetPatientContextValues(EditionContext context, List<PatientContextValue> values)
		{
		}

	}
}
