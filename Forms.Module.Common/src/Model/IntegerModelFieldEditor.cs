/*
 * Holds one optional integer for a form field, seeded from a default expression, edited through
 * Value, SetData or FromXml, and checked against a mandatory flag and a min/max range. GetData and
 * SetData exchange the value as a number node, a null node or, on input only, a string node. When
 * the descriptor marks the field as a practician identifier, ToXml can blank the value and
 * GetPracticianIds collects it into a shared set gathered across the form.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Contracts;
using Forms.Module.Common.Entities;
using PatientContextValue = Forms.Module.Contracts.PatientContextValue;

namespace Forms.Module.Common.Model
{
	/// <summary> F6181 - [Modules] Brancher le module de la nouvelle arborescence sur Signature
    ///             F6220 - accélérer le versioning et l'instanciation en remplaçant les types Insert par des strings
    ///             F6249 - Implémentation de l'API pour l'accès en lecture / écriture aux champs simples </summary> 
    public sealed class IntegerModelFieldEditor : ModelFieldEditorBase, IIntegerModelFieldEditor
    {
        private readonly IntegerModelField m_descriptor;
        private int? m_value;

        public IntegerModelFieldEditor(ModelEditorBase editor, IntegerModelField descriptor)
            : base(editor)
        {
            m_descriptor = descriptor;
        }

        /// <summary> Le champ auquel est associé cet éditeur </summary>
        public override ModelField Descriptor
        {
            get { return m_descriptor; }
        }

        internal override void Init(EditionContext context)
        {
            // Without a default expression the value stays untouched.
            if (m_descriptor.DefaultValue != null)
            {
                try
                {
                    object defaultValue = m_descriptor.DefaultValue.Evaluate(context, Parent);
                    if (defaultValue != null)
                    {
                        // Convert.ToInt32 rounds a fractional default to the nearest even integer,
                        // so 2.5 gives 2 and 3.5 gives 4. A value out of Int32 range or a
                        // non-numeric string throws and lands in the catch below, which leaves the
                        // field empty.
                        m_value = Convert.ToInt32(defaultValue);
                    }
                }
                catch (Exception)
                {
                    m_value = null;
                }
            }
        }
        /// <summary> F6220 - accélérer le versioning et l'instanciation en remplaçant les types Insert par des strings : 
        ///             la classe MultipleInsertModelFieldEditor a 2 nouvelles méthodes IndexOf et Count qui permettent de 
        ///             supprimer les fonctions GetInsertIndex, GetInsertCount et GetInsertItems équivalentes dans les
        ///             spécialisations de RuleContext </summary> 
        public override object ExpressionValue
        {
            get { return m_value.HasValue ? (object)m_value.Value : null; }
        }

        protected override void InternalValidate()
        {
            // An empty field is an error only when mandatory. A present value must satisfy
            // MinValue <= value <= MaxValue. With bounds 1 and 10, a value of 0 or 11 adds
            // minMaxError and 10 passes.
            if (!m_value.HasValue)
            {
                if (m_descriptor.Mandatory)
                {
                    Errors.Add(new ValidationMessage("mandatoryError", @"Ce champ est obligatoire"));
                }
            }
            else if (m_value < m_descriptor.MinValue || m_value > m_descriptor.MaxValue)
            {
                Errors.Add(new ValidationMessage("minMaxError", string.Format(@"La valeur doit être comprise entre {0} et {1}", m_descriptor.MinValue, m_descriptor.MaxValue)));
            }
        }

        public int? Value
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
            if (m_value.HasValue)
            {
                // Numbers travel as decimal nodes, so every int converts exactly.
                obj.Add("value", new NumberNode((decimal)m_value.Value));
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
            // A node that is neither null, number nor string leaves the current value unchanged.
            var node = data["value"];
            if (node is NullNode)
            {
                m_value = null;
            }
            else if (node is NumberNode)
            {
                // The decimal-to-int cast truncates toward zero, so 3.7 becomes 3 and -3.7 becomes
                // -3. It throws OverflowException beyond the Int32 range.
                m_value = (int)((NumberNode)node).Value;
            }
            else if (node is StringNode)
            {
                // int.Parse is not guarded here: a string that is not an integer throws
                // FormatException to the caller.
                m_value = int.Parse(((StringNode)node).Value);
            }
        }

        public override void ToXml(XmlWriter writer, bool ignorePracticians)
        {
            // A practician identifier is written as null when the caller asks to ignore
            // practicians, so the stored id is left out of that XML.
            if (m_descriptor.IsUsedAsPracticianId & ignorePracticians)
            {
                writer.WriteNullableInteger(m_descriptor.FilteredName, null);
            }
            else
            {
                writer.WriteNullableInteger(m_descriptor.FilteredName, m_value);
            }
        }

        public override void FromXml(XmlElement element)
        {
            m_value = element.ReadNullableInteger();
        }

        internal override void GetPatientContextValues(EditionContext context, List<PatientContextValue> values)
        {
        }

        internal override void GetPracticianIds(HashSet<int> ids)
        {
            // Only practician-id fields holding a value contribute, and each id enters the set
            // once.
            if (m_descriptor.IsUsedAsPracticianId && m_value.HasValue && !ids.Contains(m_value.Value))
            {
                ids.Add(m_value.Value);
            }
        }
    }
}
