/*
 * Exposes a read-only integer computed from the descriptor's formula; Init defers to Validate, and
 * InternalValidate evaluates the formula against the parent's edition context. The result is
 * converted, clamped to the descriptor's bounds and stored, or left null when the formula gives
 * nothing or conversion fails. GetData emits it as a number node or a null node, and ToXml writes
 * it as a nullable integer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Forms.Module.Common.Entities;
using Forms.Module.Contracts;
using Forms.Module.Common.Nomenclature;
using System.Xml;
using PatientContextValue = Forms.Module.Contracts.PatientContextValue;

namespace Forms.Module.Common.Model
{
	/// <summary>
	/// Contrôleur représentant un champ entier calculé du modèle métier.
	/// </summary>
	public sealed class ComputedIntegerModelFieldEditor : ComputedModelFieldEditorBase
	{
		private readonly ComputedIntegerModelField m_descriptor;
		private int? m_value;

        public ComputedIntegerModelFieldEditor(ModelEditorBase parent, ComputedIntegerModelField descriptor)
			: base(parent)
        {
			m_descriptor = descriptor;
        }

		internal override void Init(EditionContext context)
		{
			Validate();
		}

		public override object ExpressionValue
		{
			get { return m_value.HasValue ? (object)m_value.Value : null; }
		}

		public override ModelField Descriptor
		{
			get { return m_descriptor; }
		}

		public int? Value
		{
			get { return m_value; }
		}

		internal override void ResetFieldValues(bool resetMultipleInsertion)
		{
			m_value = null;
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
					// Convert.ToInt32 rounds fractional results to the nearest integer, ties to
					// even, before clamping. With bounds 0..10, 12.5 becomes 12 and then 10. A
					// value outside the int range throws, and the catch sets null.
					m_value = Math.Max(m_descriptor.MinValue, Math.Min(m_descriptor.MaxValue, Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture)));
				}
				catch
				{
					m_value = null;
				}
			}
		}

		public override void ToXml(XmlWriter writer, bool ignorePracticians)
		{
			Convention.WriteNullableInteger(writer, m_descriptor.FilteredName, m_value);
		}

		internal override void GetPatientContextValues(EditionContext context, List<PatientContextValue> values)
		{
		}
	}
}
