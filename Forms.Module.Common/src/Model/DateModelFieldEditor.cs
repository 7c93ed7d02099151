/*
 * Holds one optional date for a form field and carries it between the editing model, validation
 * and two serialized forms: an object node and an XML element. Init seeds the value from the
 * descriptor's default expression, evaluated against the parent editor. Value, SetData and FromXml
 * overwrite the value, and ResetFieldValues clears it. InternalValidate runs through the base
 * Validate and turns a missing mandatory date or an out-of-range date into error messages. GetData
 * then emits those messages next to the value.
 */
using System;
using System.Xml;
using Forms.Module.Contracts;
using Forms.Module.Common.Entities;
using PatientContextValue = Forms.Module.Contracts.PatientContextValue;

namespace Forms.Module.Common.Model
{
	/// <summary> F6181 - [Modules] Brancher le module de la nouvelle arborescence sur Signature
    ///             F6220 - accélérer le versioning et l'instanciation en remplaçant les types Insert par des strings
    ///             F6249 - Implémentation de l'API pour l'accès en lecture / écriture aux champs simples </summary> 
    public sealed class DateModelFieldEditor : ModelFieldEditorBase, IDateModelFieldEditor
    {
        private readonly DateModelField m_descriptor;
        /// <summary>
        /// Null means no date was entered, and every reader and writer here keeps that meaning.
        /// </summary>
        private DateTime? m_value;

        public DateModelFieldEditor(ModelEditorBase editor, DateModelField descriptor)
            : base(editor)
        {
            m_descriptor = descriptor;
        }

        internal override void Init(EditionContext context)
        {
            // With no default expression the value is left as it is, which is null for a newly
            // built editor.
            if (m_descriptor.DefaultValue != null)
            {
                try
                {
                    object defaultValue = m_descriptor.DefaultValue.Evaluate(context, Parent);
                    if (defaultValue != null)
                    {
                        m_value = Convert.ToDateTime(defaultValue);
                    }
                }
                catch (Exception)
                {
                    // Any failure, in evaluating the expression or in converting its result (a
                    // string that is not a date, for example), leaves the field empty instead of
                    // stopping initialization.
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
            get { return m_value.HasValue ? (object)m_value.Value : null; }
        }

        protected override void InternalValidate()
        {
            // An empty field is an error only when it is mandatory. A date that is present must
            // lie between MinValue and MaxValue inclusive, and both bounds appear in the message
            // in short date format.
            if (!m_value.HasValue)
            {
                if (m_descriptor.Mandatory)
                {
                    Errors.Add(new ValidationMessage("mandatoryError", @"Ce champ est obligatoire"));
                }
            }
            else if (m_value < m_descriptor.MinValue || m_value > m_descriptor.MaxValue)
            {
                Errors.Add(new ValidationMessage("minMaxError", string.Format(@"La valeur doit être comprise entre le {0:d} et le {1:d}", m_descriptor.MinValue, m_descriptor.MaxValue)));
            }
        }

        public DateTime? Value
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
            ObjectNode obj = new ObjectNode();
            obj.Add("value", m_value);
            obj.Add("errors", GetValidationErrors());
            return obj;
        }

        public override void SetData(ObjectNode data)
        {
            // Overwrites the value with whatever the "value" entry reads as, null included.
            m_value = data.GetDate("value");
        }

        public override void ToXml(XmlWriter writer, bool ignorePracticians)
        {
            writer.WriteNullableDateTime(m_descriptor.FilteredName, m_value);
        }

        public override void FromXml(XmlElement element)
        {
            m_value = element.ReadNullableDateTime();
        }

        internal override void GetPatientContextValues(EditionContext context, System.Collections.Generic.List<PatientContextValue> values)
        {
        }
    }
}
