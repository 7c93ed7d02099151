using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Contracts;
using Forms.Module.Common.Entities;
using PatientContextValue = Forms.Module.Contracts.PatientContextValue;

namespace Forms.Module.Common.Model
{
    /// <summary>
    /// Fournit les opérations de manipulation et d'évaluation d'un champ tableau en cours d'édition.
    /// </summary>
    public sealed class TableFieldEditor : ModelFieldEditorBase
    {

        /// <summary>
        /// Starts as an empty table rather than null. GetData writes a null value only after
        /// SetData or the Value setter has set it to null.
        /// </summary>
        Table m_value = new Table();

        /// <summary>
        /// In expressions the field is referred to by its filtered name, not by the table it holds.
        /// </summary>
        public override object ExpressionValue => m_descriptor.FilteredName;

        public override ModelField Descriptor => m_descriptor;

        TableField m_descriptor;
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="TableFieldEditor"/>.
        /// </summary>
        /// <param name="editor">Éditeur parent.</param>
        /// <param name="descriptor">Définition du champ tableau.</param>
        public TableFieldEditor(ModelEditorBase editor, TableField descriptor)
            : base(editor)
        {
            m_descriptor = descriptor;
        }

        /// <summary>
        /// Obtient ou initialise la valeur courante du champ tableau en cours d'édition.
        /// </summary>
        public Table Value
        {
            get { return m_value; }
            set { m_value = value; }
        }


        /// <summary>
        /// Restaure l'état de l'élément à partir de la description passée en paramètre. 
        /// </summary>
        /// <param name="element">Élément contenant la définition de l'état de cet élément.</param>
        public override void FromXml(XmlElement element)
        {

            // This replaces the whole current table with the one read from the element.
            m_value = Convention.ReadTable(element);
        }

        /// <summary>
        /// Retourne l'objet de transport contenant les informations de cet élément. 
        /// </summary>
        public override ObjectNode GetData()
        {
            // The client expects the table wrapped as {"Table": ...}. SetData removes this same
            // prefix, so the two methods have to stay in step.
            string json = "{\"Table\":";
            ObjectNode data = new ObjectNode();

            if (m_value != null)
            {
                // The closing brace is added only here. A null table goes out as a JSON null, not
                // as {"Table":null}.
                json += Parent.ModuleAPI.EasilyService.ToJson(m_value) + "}";

                data.Add("value", new StringNode(json));
            }
            else
            {
                data.Add("value", NullNode.Instance);
            }

            // Errors are sent even when the value is null.
            data.Add("errors", GetValidationErrors());

            return data;
        }

        /// <summary>
        /// Initialise l'état de cet élément à partir du transport de données spécifié. 
        /// </summary>
        /// <param name="data">Objet de transport.</param>
        public override void SetData(ObjectNode data)
        {
            DataNode value = data["value"];

            if (value is NullNode)
            {
                m_value = null;
            }
            else if (value is StringNode)
            {
                // Split with RemoveEmptyEntries drops the leading prefix. For example,
                // {"Table":{"a":1}} leaves {"a":1}}.
                string[] separatingStrings = { "{\"Table\":"};
                String valeurcle = ((StringNode)value).Value.Split(separatingStrings, StringSplitOptions.RemoveEmptyEntries).ToList().FirstOrDefault();
                // LastIndexOf returns -1 when there is no brace and 0 when the only brace is the
                // first character. Both cases throw, so a body made of a single brace is rejected.
                if (valeurcle.LastIndexOf('}') > 0)
                {
                    // This cuts off the outer wrapper's closing brace. For example, {"a":1}}
                    // becomes {"a":1}.
                    valeurcle = valeurcle.Substring(0, valeurcle.LastIndexOf("}"));
                }
                else
                {
                    throw new ArgumentOutOfRangeException(String.Format("Le json de l'élément table n'est pas bien formé :  {0}.",valeurcle));
                }
                
                // This restores the inner brace when the text was missing one after the cut.
                if (!valeurcle.EndsWith("}"))
                    valeurcle = valeurcle + "}";
                m_value = Parent.ModuleAPI.EasilyService.FromJson<Table>(valeurcle);
            }


        }

        /// <summary>
        /// Écrit l'état de cet élément dans le flux XML spécifié. 
        /// </summary>
        /// <param name="writer">Flux XML dans lequel l'état de cet élément doit être écrit.</param>
        public override void ToXml(XmlWriter writer, bool ignorePracticians = false)
        {
            // Nothing is written when there is no descriptor or it is not persistent. The table
            // then does not survive a save.
            if (m_descriptor != null)
            {
                if (m_descriptor.Persistent)
                {
                    Convention.WriteTable(writer, m_descriptor.FilteredName, m_value);
                }
            }
        }

        /// <summary>
        /// En redéfinition dans une classe dérivée, valide l'élément en cours d'édition.
        /// </summary>
        protected override void InternalValidate()
        {
            // ne fait rien
        }

        internal override void GetPatientContextValues(EditionContext context, List<PatientContextValue> values)
        {
            //Non-implemente
        }

        internal override void Init(EditionContext context)
        {
            //Non-implemente
        }

        internal override void ResetFieldValues(bool resetMultipleInsertion)
        {
            //Non-implemente
        }
    }
}
