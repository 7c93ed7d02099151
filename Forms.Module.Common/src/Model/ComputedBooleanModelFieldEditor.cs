/*
 * Exposes a read-only boolean whose value comes from the descriptor's formula. Init only calls
 * Validate, and InternalValidate is where the formula is evaluated against the parent's edition
 * context and converted. The value stays null until InternalValidate runs, and SetData and FromXml
 * come from the read-only base and do nothing. GetData and ToXml emit null when the formula gave
 * nothing or could not be converted.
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
	/// Contrôleur représentant un champ booléen calculé du modèle métier.
	/// </summary>
	public sealed class ComputedBooleanModelFieldEditor : ComputedModelFieldEditorBase
	{
		private readonly ComputedBooleanModelField m_descriptor;
		private bool? m_value;

        public ComputedBooleanModelFieldEditor(ModelEditorBase parent, ComputedBooleanModelField descriptor)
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
			get{ return m_value.HasValue ? (object)m_value.Value : null; }
		}

		public bool? Value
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

		public override ObjectNode GetData()
		{
			var result = new ObjectNode();
			// Three states are kept apart: true, false, and a null node when no value was
			// computed.
			result.Add("value", m_value.HasValue ? (m_value.Value ? TrueNode.Instance : (DataNode)FalseNode.Instance) : NullNode.Instance);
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
					// Numbers give false for 0 and true otherwise. Text must read True or False,
					// in any case, or the conversion throws and the catch sets null.
					m_value = Convert.ToBoolean(value, System.Globalization.CultureInfo.InvariantCulture);
				}
				catch
				{
					m_value = null;
				}
			}
		}

		public override void ToXml(XmlWriter writer, bool ignorePracticians)
		{
			Convention.WriteNullableBoolean(writer, m_descriptor.FilteredName, m_value);
		}

		internal override void GetPatientContextValues(EditionContext context, List<PatientContextValue> values)
		{
		}
	}
}
