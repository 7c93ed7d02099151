/*
 * Exposes a read-only decimal computed from the descriptor's formula; Init defers to Validate, and
 * InternalValidate does the evaluation with the parent's edition context. The result is converted
 * with the invariant culture, clamped to the descriptor's bounds, then rounded to its precision. A
 * null or unconvertible result leaves the value null. GetData and ToXml emit the stored value or
 * null.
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
	/// Contrôleur représentant un champ décimal calculé du modèle métier.
	/// </summary>
	public sealed class ComputedRealModelFieldEditor : ComputedModelFieldEditorBase
	{
		private readonly ComputedRealModelField m_descriptor;
		private decimal? m_value;

        public ComputedRealModelFieldEditor(ModelEditorBase parent, ComputedRealModelField descriptor)
            : base(parent)
        {
			m_descriptor = descriptor;
        }

		internal override void Init(EditionContext context)
		{
				Validate();
		}

		public decimal? Value
		{
			get { return m_value; }
		}

		internal override void ResetFieldValues(bool resetMultipleInsertion)
		{
			m_value = null;
		}

		public override object ExpressionValue
		{
			get { return m_value.HasValue ? (object)m_value.Value : null; }
		}


		public override ModelField Descriptor
		{
			get { return m_descriptor; }
		}

		public override ObjectNode GetData()
		{
			var result = new ObjectNode();
			result.Add("value", m_value.HasValue ? (DataNode)new NumberNode(m_value.Value) : NullNode.Instance);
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
					// Clamping comes before rounding, and Math.Round on a decimal rounds midpoints
					// to even. With bounds 0..100 and precision 1, 3.25 gives 3.2 and 3.35 gives
					// 3.4, while 150 first becomes 100.
					m_value = Math.Round(Math.Max(m_descriptor.MinValue, Math.Min(m_descriptor.MaxValue, Convert.ToDecimal(value, System.Globalization.CultureInfo.InvariantCulture))), m_descriptor.Precision);
				}
				catch
				{
					m_value = null;
				}
			}
		}

		public override void ToXml(XmlWriter writer, bool ignorePracticians)
		{
			Convention.WriteNullableDecimal(writer, m_descriptor.FilteredName, m_value);
		}

		internal override void GetPatientContextValues(EditionContext context, List<PatientContextValue> values)
		{
		}
	}
}
