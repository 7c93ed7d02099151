/*
 * Exposes a read-only duration computed from the descriptor's formula; Init defers to Validate,
 * and the evaluation happens in InternalValidate. The formula result must already be a TimeSpan.
 * It is unboxed and clamped to the descriptor's range, and any other outcome leaves the value null
 * for GetData and ToXml.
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
	/// Contrôleur représentant un champ durée calculé du modèle métier.
	/// </summary>
	public sealed class ComputedDurationModelFieldEditor : ComputedModelFieldEditorBase
	{
		private readonly ComputedDurationModelField m_descriptor;
		private TimeSpan? m_value;

        public ComputedDurationModelFieldEditor(ModelEditorBase parent, ComputedDurationModelField descriptor)
			: base(parent)
        {
			m_descriptor = descriptor;
        }

		public override object ExpressionValue
		{
			get { return m_value.HasValue ? ((object)m_value.Value) : null; }
		}

		public override ModelField Descriptor
		{
			get { return m_descriptor; }
		}

		internal override void Init(EditionContext context)
		{
			Validate();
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

		protected override void InternalValidate()
		{
			EditionContext context = Parent.EditionContext;
			object value = m_descriptor.Formula.Evaluate(context, Parent);
			try
			{
				// No conversion takes place: a null result makes the unboxing cast throw, as does
				// any boxed value that is not a TimeSpan, and both cases end in the catch with a
				// null value.
				m_value = (TimeSpan)value;
				if (m_value.HasValue)
				{
					// Out-of-range durations are clamped to MinValue or MaxValue rather than
					// reported.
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

		public override void ToXml(XmlWriter writer, bool ignorePracticians)
		{
			Convention.WriteNullableTimeSpan(writer, m_descriptor.FilteredName, m_value);
		}

		internal override void GetPatientContextValues(EditionContext context, List<PatientContextValue> values)
		{
		}
	}
}
