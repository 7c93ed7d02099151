/*
 * Holds an editable boolean field of the business model. Init seeds the value from the
 * descriptor's default expression, and Value lets callers change it. GetData/SetData and
 * ToXml/FromXml carry the value to and from an object node or an XML element. Validation adds
 * nothing of its own, and no patient context values are produced.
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
	/// Contrôleur représentant un champ booléen du modèle métier.
	/// </summary>
	public sealed class BooleanModelFieldEditor : ModelFieldEditorBase
	{
		private readonly BooleanModelField m_descriptor;
		private bool m_value;

		public BooleanModelFieldEditor(ModelEditorBase editor, BooleanModelField descriptor) : base(editor)
		{
			m_descriptor = descriptor;
		}

		internal override void Init(EditionContext context)
		{
			if (m_descriptor.DefaultValue != null)
			{
				try
				{
					// Convert.ToBoolean without a provider uses the current culture. A null result
					// gives false, and a result it cannot convert throws and is caught below, so
					// the field also falls back to false.
					m_value = Convert.ToBoolean(m_descriptor.DefaultValue.Evaluate(context, Parent));
				}
				catch (Exception)
				{
					m_value = false;
				}
			}
		}

		public override object ExpressionValue
		{
			get{ return m_value; }
		}

		public override ModelField Descriptor
		{
			get { return m_descriptor; }
		}

		protected override void InternalValidate()
		{

		}

		/// <summary>
		/// Valeur du champ, qui peut être modifié dans le contrôleur.
		/// </summary>
		public bool Value
		{
			get { return m_value; }
			set { m_value = value; }
		}

		internal override void ResetFieldValues(bool resetMultipleInsertion)
		{
			m_value = false;
		}

		public override ObjectNode GetData()
		{
			var result = new ObjectNode();
			result.Add("value", m_value ? TrueNode.Instance : (DataNode)FalseNode.Instance);
			result.Add("errors", GetValidationErrors());
			return result;
		}

		public override void SetData(ObjectNode data)
		{
			var value = data.GetBool("value");
			// When GetBool yields null, the current value is kept rather than reset to false.
			if (value != null)
			{
				m_value = value.Value;
			}
		}

		public override void ToXml(XmlWriter writer, bool ignorePracticians)
		{
			Convention.WriteBoolean(writer, m_descriptor.FilteredName, m_value);
		}

		public override void FromXml(XmlElement element)
		{
			m_value = Convention.ReadBoolean(element);
		}

		internal override void GetPatientContextValues(EditionContext context, List<PatientContextValue> values)
		{
		}

	}
}
