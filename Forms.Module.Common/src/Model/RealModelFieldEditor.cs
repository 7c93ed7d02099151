/*
 * Edits a nullable decimal field checked against the descriptor's MinValue and MaxValue. Init may
 * set a default from an expression. SetData rounds incoming values to the descriptor's Precision,
 * and XML goes through the Convention helpers.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Entities;
using Forms.Module.Contracts;
using PatientContextValue = Forms.Module.Contracts.PatientContextValue;

namespace Forms.Module.Common.Model
{
    public sealed class RealModelFieldEditor : ModelFieldEditorBase
    {
        private readonly RealModelField m_descriptor;
        private decimal? m_value;

        public RealModelFieldEditor(ModelEditorBase editor, RealModelField descriptor)
            : base(editor)
        {
            m_descriptor = descriptor;
        }

        internal override void Init(EditionContext context)
        {
            if (m_descriptor.DefaultValue != null)
            {
                try
                {
                    object value = m_descriptor.DefaultValue.Evaluate(context, Parent);
                    if (value != null)
                        m_value = Convert.ToDecimal(value);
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
            get
            {
                // Expressions get null when the field is empty, and a boxed decimal otherwise.
                if (!m_value.HasValue)
                    return null;
                else
                    return m_value.Value;
            }
        }

        protected override void InternalValidate()
        {
            // The range check runs only when a value is present, so an empty field that is not
            // mandatory passes. The bounds are inclusive: with MinValue 0 and MaxValue 10, a value
            // of 10 passes and 10.5 gives minMaxError.
            if (!m_value.HasValue)
            {
                if (m_descriptor.Mandatory)
                    Errors.Add(new ValidationMessage("mandatoryError", "Ce champ est obligatoire"));
            }
            else if (m_value < m_descriptor.MinValue || m_value > m_descriptor.MaxValue)
            {
                Errors.Add(new ValidationMessage("minMaxError", string.Format("La valeur doit être comprise entre {0} et {1}", m_descriptor.MinValue, m_descriptor.MaxValue)));
            }
        }

        public decimal? Value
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
            ObjectNode data = new ObjectNode();
            if (m_value.HasValue)
                data.Add("value", new NumberNode(m_value.Value));
            else
                data.Add("value", NullNode.Instance);
            data.Add("errors", GetValidationErrors());
            return data;
        }

        public override void SetData(ObjectNode data)
        {
            DataNode valueNode = data["value"];
            if (valueNode is NullNode)
                m_value = null;
            else if (valueNode is NumberNode)
                m_value = Math.Round(((NumberNode)valueNode).Value, m_descriptor.Precision);
            else if (valueNode is StringNode)
            {
                decimal d;
                // TryParse uses the current culture. An unparsable string clears the field, while
                // node kinds not handled here leave the value unchanged.
                if (decimal.TryParse(((StringNode)valueNode).Value, out d))
                    m_value = Math.Round(d, m_descriptor.Precision);
                else
                    m_value = null;
            }
        }

        public override void ToXml(XmlWriter writer, bool ignorePracticians)
        {
            Convention.WriteNullableDecimal(writer, m_descriptor.FilteredName, m_value);
        }

        public override void FromXml(XmlElement element)
        {
            // The value read from XML is not rounded to Precision, unlike the values SetData
            // receives.
            m_value = Convention.ReadNullableDecimal(element);
        }

        internal override void GetPatientContextValues(EditionContext context, List<PatientContextValue> values)
        {
        }
    }
}
