/*
 * Manages a repeatable group of sub-form editors for one multiple-insert field and passes most
 * editor operations on to each child, in list order. Children are built from the descriptor's
 * References, matched by model id or else by model name, whenever data arrives through SetData or
 * FromXml. Each new child is added to the list first, then initialised, then filled. Validation
 * checks every child and, for persistent fields, checks the item count against MinCount and
 * MaxCount. Queries such as errors, warnings, files and patient data combine this field's own
 * state with that of each child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Common.Entities;
using Forms.Module.Contracts;
using Forms.Module.Contracts.Services.Easily;
using PatientContextValue = Forms.Module.Contracts.PatientContextValue;
using PatientActivity = Forms.Module.Contracts.PatientActivity;

namespace Forms.Module.Common.Model
{
    /// <summary>
    /// Items are typed as T, so the casts in IndexOf, SetData and FromXml throw
    /// InvalidCastException if an item or a newly created editor is not a T.
    /// </summary>
    public sealed class MultipleInsertModelFieldEditor<T> : MultipleInsertModelFieldEditor where T: ModelEditorBase
    {
        private readonly MultipleInsertModelField m_descriptor;
        private readonly ModelEditorBaseCollection<T> m_items;

        public MultipleInsertModelFieldEditor(ModelEditorBase editor, MultipleInsertModelField descriptor)
            : base(editor)
        {
            m_descriptor = descriptor;
            // The collection is built with this field as its owner argument, and it starts empty.
            m_items = new ModelEditorBaseCollection<T>(this);
        }

        /// <summary>
        /// Nothing to set up here: the list starts empty, and each child is initialised separately
        /// as SetData or FromXml creates it.
        /// </summary>
        internal override void Init(EditionContext context)
        {
        }

        public override ModelField Descriptor
        {
            get { return m_descriptor; }
        }

        /// <summary>
        /// Expressions receive the same collection object that Items and InternalItems expose.
        /// </summary>
        public override object ExpressionValue
        {
            get { return m_items; }
        }

        /// <summary>
        /// When the flag is true, all items are dropped. When it is false, the items stay and each
        /// of their fields is reset, with the flag passed down so nested multiple-insert fields
        /// also keep their items.
        /// </summary>
        internal override void ResetFieldValues(bool resetMultipleInsertion)
        {
            if (resetMultipleInsertion)
                m_items.Clear();
            else
            {
                foreach (T item in m_items)
                {
                    foreach (ModelFieldEditorBase field in item.Fields)
                        field.ResetFieldValues(resetMultipleInsertion);
                }
            }
        }

        /// <summary>
        /// Each child stores its errors on itself, not in this field's Errors; HasError and
        /// GetErrors gather them afterwards.
        /// </summary>
        protected override void InternalValidate()
        {
            foreach (var item in m_items)
                item.Validate(ActionType.Default);

            if (Descriptor.Persistent)
            {
                // The count check applies only to persistent fields. With MinCount 2 and MaxCount
                // 5, six items give minMaxError ("de 2 à 5"). With MinCount and MaxCount both 3, a
                // single item gives countError.
                if (m_items.Count < m_descriptor.MinCount || m_items.Count > m_descriptor.MaxCount)
                {
                    if (m_descriptor.MinCount == m_descriptor.MaxCount)
                        Errors.Add(new ValidationMessage("countError", string.Format("Ce champ doit contenir {0} éléments", m_descriptor.MinCount)));
                    else
                        Errors.Add(new ValidationMessage("minMaxError", string.Format("Ce champ doit contenir de {0} à {1} éléments", m_descriptor.MinCount, m_descriptor.MaxCount)));
                }
            }
        }

        internal override IEnumerable<ModelEditorBase> InternalItems
        {
            get { return m_items; }
        }

        internal override int IndexOf(ModelEditorBase item)
        {
            return m_items.IndexOf((T)item);
        }

        internal override int Count
        {
            get { return m_items.Count; }
        }

        public IList<T> Items
        {
            get { return m_items; }
        }

        /// <summary>
        /// Produces {items:[{model:...}, ...], errors:...}, the same shape SetData reads back, with
        /// each child's data wrapped under a "model" key.
        /// </summary>
        public override ObjectNode GetData()
        {
            ObjectNode data = new ObjectNode();

            ArrayNode itemsNode = new ArrayNode();
            foreach (T item in m_items)
            {
                ObjectNode node = new ObjectNode();
                node.Add("model", item.GetData());
                itemsNode.Add(node);
            }
            data.Add("items", itemsNode);

            data.Add("errors", GetValidationErrors());

            return data;
        }

        public override void SetData(ObjectNode data)
        {
            // If the "items" array is missing, the current items stay as they are; if it is
            // present, even when empty, it replaces them all.
            ArrayNode itemsNode = data.GetArray("items");
            if (itemsNode != null)
            {
                m_items.Clear();
                foreach (ObjectNode node in itemsNode.OfType<ObjectNode>())
                {
                    ObjectNode modelNode = node.GetObject("model");
                    if (modelNode != null)
                    {
                        string type = modelNode.GetString("$type");
                        // $typeId takes priority over $type. An entry with neither, or with no
                        // matching reference, is skipped without error.
                        Guid? typeId = modelNode.GetGuid("$typeId");
                        InsertReference reference = null;
                        if (typeId.HasValue)
                            reference = m_descriptor.References.FirstOrDefault(m => m.Insert.Model.Id == typeId.Value);
                        else if (!string.IsNullOrEmpty(type))
                            reference = m_descriptor.References.FirstOrDefault(m => m.Insert.Model.Name == type);
                        if (reference != null)
                        {
                            Entities.Model childModel = reference.Insert.Model;
                            if (childModel != null)
                            {
                                ModelEditorBase childEditor = childModel.CreateEditor(EditionContext);
                                // The child joins the list before Init and SetData run on it, so
                                // it is already a member of this field while it initialises and
                                // loads.
                                m_items.Add((T)childEditor);
                                childEditor.Init(EditionContext);
                                // SetData runs after Init, so loaded values overwrite the defaults
                                // Init computed.
                                childEditor.SetData(modelNode);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one element named after FilteredName, with each child's own XML nested inside in
        /// list order.
        /// </summary>
        public override void ToXml(XmlWriter writer, bool ignorePracticians)
        {
            writer.WriteStartElement(Descriptor.FilteredName);

            foreach (T item in m_items)
            {
                item.ToXml(writer, ignorePracticians);
            }

            writer.WriteEndElement();
        }

        public override void FromXml(XmlElement element)
        {
            m_items.Clear();
            // Only element children are read; text and comment nodes are ignored.
            foreach (XmlElement childElement in element.ChildNodes.OfType<XmlElement>())
            {
                Entities.Model model = null;
                // A model_id attribute takes priority and must parse as a Guid, otherwise the Guid
                // constructor throws. Without it, the element's name is matched against model
                // names.
                if (childElement.HasAttribute("model_id"))
                {
                    Guid id = new Guid(childElement.Attributes["model_id"].Value);
                    InsertReference reference = m_descriptor.References.FirstOrDefault(m => m.Insert.Model.Id == id);
                    if (reference != null && reference.Insert != null)
                        model = reference.Insert.Model;
                }
                else
                {
                    InsertReference reference = m_descriptor.References.FirstOrDefault(m => m.Insert.Model.Name == childElement.Name);
                    if (reference != null && reference.Insert != null)
                        model = reference.Insert.Model;
                }

                if (model != null)
                {
                    ModelEditorBase childEditor = model.CreateEditor(EditionContext);
                    m_items.Add((T)childEditor);
                    childEditor.Init(EditionContext);
                    // Same order as in SetData: add, then Init, then load, so the XML values
                    // replace the defaults.
                    childEditor.FromXml(childElement);
                }
            }
        }

        internal override void GetPatientContextValues(EditionContext context, List<PatientContextValue> values)
        {
            foreach (T item in m_items)
                item.GetPatientContextValues(context, values);
        }

        /// <summary>
        /// True if this field or any child has an error; the check stops at the first child that
        /// does.
        /// </summary>
        public override bool HasError
        {
            get
            {
                if (base.HasError)
                    return true;
                foreach (T item in m_items)
                {
                    if (item.HasError)
                        return true;
                }
                return false;
            }
        }

        internal override void ClearErrors()
        {
            base.ClearErrors();
            foreach (T item in m_items)
                item.ClearErrors();
        }

        /// <summary>
        /// Warnings from the child fields are passed through unchanged, without the item prefix
        /// that GetErrors adds.
        /// </summary>
        internal override IEnumerable<string> GetWarnings()
        {
            foreach (string warning in base.GetWarnings())
                yield return warning;
            foreach (var item in m_items)
            {
                foreach (var field in item.Fields)
                {
                    foreach (string warning in field.GetWarnings())
                        yield return warning;
                }
            }
        }

        /// <summary>
        /// Each child error is prefixed with this field's name, the item's zero-based index and the
        /// child field's name. For example, an error on the second item reads "&lt;Name&gt;(1) -
        /// &lt;field name&gt; - &lt;error&gt;".
        /// </summary>
        internal override IEnumerable<string> GetErrors()
        {
            foreach (string error in base.GetErrors())
                yield return error;
            int i = 0;
            foreach (var item in m_items)
            {
                foreach (var field in item.Fields)
                {
                    foreach (string error in field.GetErrors())
                        yield return Name + "(" + i + ") - " + field.Name + " - " + error;
                }
                // The index grows for every item, even one without errors, so the numbers always
                // match list positions.
                ++i;
            }
        }

        /// <summary>
        /// Like the collectors below, this adds each child's results to the caller's set or list;
        /// the field adds nothing of its own.
        /// </summary>
        internal override void GetPracticianIds(HashSet<int> ids)
        {
            foreach (T item in m_items)
                item.GetPracticianIds(ids);
        }

        internal override void GetExternalNomenclatureItems(HashSet<System.Guid> ids)
        {
            foreach (T item in m_items)
                item.GetExternalNomenclatureItems(ids);
        }

        internal override void RefillExternalNomenclatureItems()
        {
            foreach (T item in m_items)
                item.RefillExternalNomenclatureItems();
        }

        internal override void GetFileIdentifiers(HashSet<System.Guid> ids)
        {
            foreach (T item in m_items)
                item.GetFileIdentifiers(ids);
        }

        /// <summary>
        /// False for an empty list; the same holds for the two CanContains properties below.
        /// </summary>
        internal override bool CanContainsFile
        {
            get
            {
                foreach (T item in m_items)
                    if (item.CanContainsFile)
                        return true;
                return false;
            }
        }

        internal override bool CanContainsPatientAntecedent
        {
            get
            {
                foreach (T item in m_items)
                    if (item.CanContainsPatientAntecedent)
                        return true;
                return false;
            }
        }

        internal override void GetPatientAntecedents(EditionContext context, List<Antecedent> values)
        {
            foreach (T item in m_items)
                item.GetPatientAntecedents(context, values);
        }

        internal override bool CanContainsPatientActivity
        {
            get
            {
                foreach (T item in m_items)
                    if (item.CanContainsPatientActivity)
                        return true;
                return false;
            }
        }

        internal override void GetPatientActivities(EditionContext context, ActionType actionType, List<PatientActivity> values)
        {
            foreach (T item in m_items)
                item.GetPatientActivities(context, actionType, values);
        }

        public override void UpdateSubFormIds(List<SubFormIdentifier> identifiers)
        {
            foreach (T item in m_items)
                item.UpdateSubFormIds(identifiers);
        }

        public override void GetSubFormIdentifiers(List<SubFormIdentifier> identifiers)
        {
            foreach (T item in m_items)
                item.GetSubFormIdentifiers(identifiers);
        }

        /// <summary>
        /// Items is the same collection as m_items.
        /// </summary>
        internal override void GetUsedNomenclatureItems(List<Guid> nomenclatureItemIds)
        {
            foreach (var item in Items)
                item.GetUsedNomenclatureItems(nomenclatureItemIds);
        }
    }
}
