using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Contracts;
using Forms.Module.Common.Entities;
using PatientContextValue = Forms.Module.Contracts.PatientContextValue;

namespace Forms.Module.Common.Model
{
	/// <summary> F6249 - Implémentation de l'API pour l'accès en lecture / écriture aux champs simples </summary> 
    public sealed class RichTextModelFieldEditor : ModelFieldEditorBase
    {
        private readonly RichTextModelField m_descriptor;
        private string m_value;

        public RichTextModelFieldEditor(ModelEditorBase editor, RichTextModelField descriptor)
            : base(editor)
        {
            m_descriptor = descriptor;
        }

        /// <summary> F6220 - accélérer le versioning et l'instanciation en remplaçant les types Insert par des strings : 
        ///             la classe MultipleInsertModelFieldEditor a 2 nouvelles méthodes IndexOf et Count qui permettent de 
        ///             supprimer les fonctions GetInsertIndex, GetInsertCount et GetInsertItems équivalentes dans les
        ///             spécialisations de RuleContext </summary> 
        public override object ExpressionValue
        {
            get { return m_value; }
        }

        /// <summary> Le champ auquel est associé cet éditeur </summary>
        public override ModelField Descriptor
        {
            get { return m_descriptor; }
        }

        /// <summary> Texte enrichi saisi </summary>
        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        internal override void ResetFieldValues(bool resetMultipleInsertion)
        {
            m_value = null;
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
                    m_value = null;
                }
            }
        }

        /// <summary>
        /// Any node that is neither null nor text leaves the current value untouched.
        /// </summary>
        public override void SetData(ObjectNode data)
        {
            var node = data["value"];
            if (node is NullNode)
            {
                m_value = null;
            }
            else if (node is StringNode)
            {
                string value = ((StringNode)node).Value;
                // An empty string is stored as null, so it reads as "no value" and a mandatory
                // field fails the mandatory check.
                if (value.Length == 0)
                {
                    m_value = null;
                }
                else
                {
                    m_value = value;
                }
            }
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

        protected override void InternalValidate()
        {
            if (m_value == null)
            {
                if (m_descriptor.Mandatory)
                {
                    Errors.Add(new ValidationMessage("mandatoryError", @"Ce champ est obligatoire"));
                }
            }
            else
            {
                // Any non-null value, including an empty one, must parse as an XML document; a
                // null result is reported as disallowed characters.
                var document = MultipleLineRichTextBoxElement.GetXmlDocument(m_value);
                if (document == null)
                {
                    Errors.Add(new ValidationMessage("htmlParsingError", @"Ce champ contient des caractères non autorisés"));
                }
            }
        }

        public override void ToXml(XmlWriter writer, bool ignorePracticians)
        {
            // Unlike the date and integer editors, no null-specific writer is used here; null
            // handling is left to WriteString.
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
