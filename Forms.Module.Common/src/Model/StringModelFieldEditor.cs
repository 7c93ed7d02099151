/*
 * Holds one optional free-text value for a form field, seeded from a default expression and edited
 * through Value, SetData or FromXml. Incoming text from SetData is passed through
 * Utils.SanitizeString. An empty result is then turned into null, but only for optional fields.
 * Validation flags a missing mandatory value or a length outside the descriptor's
 * MinLength..MaxLength range. GetData emits the value with those errors, using a null node when
 * there is no text.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Contracts;
using Forms.Module.Common.Entities;
using PatientContextValue = Forms.Module.Contracts.PatientContextValue;

namespace Forms.Module.Common.Model
{
	/// <summary> F6249 - Implémentation de l'API pour l'accès en lecture / écriture aux champs simples </summary> 
    public sealed class StringModelFieldEditor : ModelFieldEditorBase
    {
        private readonly StringModelField m_descriptor;
        /// <summary>
        /// Null means no text. An empty string can still be stored, through Init's failure path,
        /// SetData on a mandatory field, or the Value setter.
        /// </summary>
        private string m_value;

        public StringModelFieldEditor(ModelEditorBase editor, StringModelField descriptor)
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
                    object defaultValue = m_descriptor.DefaultValue.Evaluate(context, Parent);
                    if (defaultValue != null)
                    {
                        m_value = Convert.ToString(defaultValue);
                    }
                }
                catch (Exception)
                {
                    // Unlike the other field editors, a failed default evaluation leaves an empty
                    // string rather than null. The mandatory check then passes, and the length
                    // check applies instead.
                    m_value = string.Empty;
                }
            }
        }

        /// <summary> Le champ auquel est associé cet éditeur </summary>
        public override ModelField Descriptor
        {
            get { return m_descriptor; }
        }

        public override object ExpressionValue
        {
            get { return m_value; }
        }

        protected override void InternalValidate()
        {
            // Only null counts as missing. A present string must satisfy MinLength <= length <=
            // MaxLength. With bounds 2 and 5, "a" and "abcdef" add minMaxError, while "ab" and
            // "abcde" pass.
            if (m_value == null)
            {
                if (m_descriptor.Mandatory)
                {
                    Errors.Add(new ValidationMessage("mandatoryError", @"Ce champ est obligatoire"));
                }
            }
            else
            {
                if (m_value.Length < m_descriptor.MinLength || m_value.Length > m_descriptor.MaxLength)
                {
                    Errors.Add(new ValidationMessage("minMaxError", string.Format(@"La taille de ce texte doit être comprise entre {0} et {1} caractères", m_descriptor.MinLength, m_descriptor.MaxLength)));
                }
            }
        }

        /// <summary> Chaine de caractère saisie </summary>
        public string Value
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
            if (m_value != null)
            {
                obj.Add("value", new StringNode(m_value));
            }
            else
            {
                obj.Add("value", NullNode.Instance);
            }
            obj.Add("errors", GetValidationErrors());
            return obj;
        }

        public override void SetData(ObjectNode data)
        {
            var node = data["value"];
            if (node is NullNode)
            {
                m_value = null;
            }
            else if (node is StringNode)
            {
                // A node of any other type leaves the value unchanged.
                string value = Utils.SanitizeString(((StringNode)node).Value);
                // For a mandatory field the empty string is kept, so it passes the mandatory check
                // but still faces the length check. With MinLength 1 it produces minMaxError.
                if (!m_descriptor.Mandatory && value.Length == 0)
                {
                    m_value = null;
                }
                else
                {
                    m_value = value;
                }
            }
        }

        public override void ToXml(XmlWriter writer, bool ignorePracticians)
        {
            writer.WriteString(m_descriptor.FilteredName, m_value);
        }

        public override void FromXml(XmlElement element)
        {
            m_value = element.ReadString();
        }

        internal override void GetPatientContextValues(EditionContext context, List<PatientContextValue> values)
        {
        }
    }
}
