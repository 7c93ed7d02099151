/*
 * Edits a field that holds one nomenclature item, taken from the list that the edition context
 * returns for the descriptor's nomenclature. Init chooses a default. GetData and SetData exchange
 * the item's id as a 32-digit hex string (Guid format "N"), and XML is handled by XmlUtils. When
 * an id read from XML cannot be resolved, it is kept in m_externalId: GetExternalNomenclatureItems
 * reports it, and RefillExternalNomenclatureItems later resolves it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Common.Entities;
using Forms.Module.Common.Nomenclature;
using Forms.Module.Contracts;
using PatientContextValue = Forms.Module.Contracts.PatientContextValue;

namespace Forms.Module.Common.Model
{
    public sealed class NomenclatureModelFieldEditor : ModelFieldEditorBase
    {
        private readonly NomenclatureModelField m_descriptor;
        private NomenclatureItemBase m_value;
        /// <summary>
        /// Id read from XML that did not resolve to an item when it was loaded.
        /// </summary>
        private Guid? m_externalId;

        public NomenclatureModelFieldEditor(ModelEditorBase editor, NomenclatureModelField descriptor)
            : base(editor)
        {
            m_descriptor = descriptor;
            m_externalId = null;
        }

        internal override void Init(EditionContext context)
        {
            // FirstDefaultItem takes precedence over DefaultValue. It picks the first item in the
            // order returned, and this list is not filtered on Actif, unlike GetItems. An empty
            // list leaves the field empty.
            if (m_descriptor.FirstDefaultItem)
            {
                IList<NomenclatureItemBase> values = context.GetNomenclatureItems(m_descriptor.Nomenclature);
                if (values.Count > 0)
                    m_value = values[0];
            }
            else if (m_descriptor.DefaultValue != null)
            {
                try
                {
                    object value = m_descriptor.DefaultValue.Evaluate(context, Parent);
                    if (value != null)
                    {
                        // A user-id result is cast to int and compared with each item's "id"
                        // field; the first match wins. If nothing matches, m_value is left
                        // unchanged. A value that is not a boxed int throws here and is caught
                        // below.
                        if (m_descriptor.DefaultValue is UserIdExpression)
                        {
                            IList<NomenclatureItemBase> values = context.GetNomenclatureItems(m_descriptor.Nomenclature);
                            foreach (NomenclatureItemBase item in values)
                            {
                                object id = item.GetFieldValue("id");
                                if (id != null && (int)value == (int)id)
                                {
                                    m_value = item;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Any other expression must yield a NomenclatureItemBase; any other
                            // type throws InvalidCastException, which the catch handles.
                            m_value = (NomenclatureItemBase)value;
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure while evaluating or matching leaves the field empty instead of
                    // reaching the caller.
                    m_value = null;
                }
            }
        }

        public override object ExpressionValue
        {
            get { return m_value; }
        }

        public override ModelField Descriptor
        {
            get { return m_descriptor; }
        }

        protected override void InternalValidate()
        {
            if (m_value == null && m_descriptor.Mandatory)
                Errors.Add(new ValidationMessage("mandatoryError", "Ce champ est obligatoire"));
        }

        public NomenclatureItemBase Value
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
            if (m_value != null)
                data.Add("value", new StringNode(m_value.Id.ToString("N")));
            else
                data.Add("value", NullNode.Instance);
            data.Add("errors", GetValidationErrors());
            return data;
        }

        public override void SetData(ObjectNode data)
        {
            // Node kinds other than null or string, and strings that are not Guids, leave the
            // current value unchanged.
            DataNode valueNode = data["value"];
            if (valueNode is NullNode)
                m_value = null;
            else if (valueNode is StringNode)
            {
                Guid id;
                if (Guid.TryParse(((StringNode)valueNode).Value, out id))
                {
                    EditionContext context = Parent.EditionContext;
                    // The id is resolved through the parent editor's edition context.
                    m_value = context.GetNomenclatureItem(id);
                }
            }
        }

        public override void ToXml(XmlWriter writer, bool ignorePracticians)
        {
            XmlUtils.WriteNomenclatureItem(writer, Descriptor.FilteredName, m_value);
        }

        public override void FromXml(XmlElement element)
        {
            if (element.HasAttribute("id"))
            {
                m_value = XmlUtils.ReadNomenclatureItem(EditionContext, m_descriptor.Nomenclature, element);
                // Guid.Parse throws if the id attribute is not a valid Guid.
                if (m_value == null)
                    m_externalId = Guid.Parse(element.GetAttribute("id"));
            }
            else
            {
                m_value = null;
            }
        }

        internal override void GetPatientContextValues(EditionContext context, List<PatientContextValue> values)
        {
        }

        internal override void GetExternalNomenclatureItems(HashSet<Guid> ids)
        {
            if (m_externalId.HasValue && !ids.Contains(m_externalId.Value))
                ids.Add(m_externalId.Value);
        }

        internal override void RefillExternalNomenclatureItems()
        {
            if (m_externalId.HasValue)
                m_value = EditionContext.GetNomenclatureItem(m_externalId.Value);
        }

        public IList<NomenclatureItemBase> GetItems()
        {
            return GetItems(false);
        }

        public IList<NomenclatureItemBase> GetItems(bool includeInactiveItems)
        {
            // Uses EditionContext.Current rather than this field's own context. Items with Actif
            // false are dropped unless includeInactiveItems is true.
            return EditionContext.Current.GetNomenclatureItems(m_descriptor.Nomenclature)
                .Where(i => includeInactiveItems ? true : i.Actif).ToList();
        }

        internal override void GetUsedNomenclatureItems(List<Guid> nomenclatureItemIds)
        {
            if (Value != null)
                nomenclatureItemIds.Add(Value.Id);
        }
    }
}
