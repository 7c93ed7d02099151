/*
 * Edits a field that embeds exactly one nested form model, the "insert", and treats that nested
 * model editor as the field's value. The non-generic base exposes the nested editor untyped, for
 * code that cannot name T. The generic class creates the nested editor from the descriptor's first
 * referenced model. To rebuild it from a node or XML, it resolves the right reference by model id
 * or by model name. Validation, error and warning gathering, identifier collection and sub-form
 * handling are all passed down to the nested editor when one is present. A null item means the
 * insert is empty, and every member guards against it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Contracts;
using Forms.Module.Common.Entities;
using PatientContextValue = Forms.Module.Contracts.PatientContextValue;
using PatientActivity = Forms.Module.Contracts.PatientActivity;

namespace Forms.Module.Common.Model
{
	/// <summary> F6181 - [Modules] Brancher le module de la nouvelle arborescence sur Signature
    ///             F6220 - accélérer le versioning et l'instanciation en remplaçant les types Insert par des strings
    ///             F6249 - Implémentation de l'API pour l'accès en lecture / écriture aux champs simples </summary> 
    public abstract class SingleInsertModelFieldEditor : ModelFieldEditorBase
    {
        public SingleInsertModelFieldEditor(ModelEditorBase editor)
            : base(editor)
        {
        }

        /// <summary>
        /// Gives callers that do not know T access to the nested editor. It may be null.
        /// </summary>
        internal abstract ModelEditorBase InternalItem
        {
            get;
        }
    }

    /// <summary> Editeur de champ d'insertion de type unique </summary> 
    /// <typeparam name="T"> Type d'éditeur de champ d'insertion </typeparam>
    /// <remarks> F6181 - [Modules] Brancher le module de la nouvelle arborescence sur Signature
    ///             F6220 - accélérer le versioning et l'instanciation en remplaçant les types Insert par des strings
    ///             F6249 - Implémentation de l'API pour l'accès en lecture / écriture aux champs simples </remarks>
    public sealed class SingleInsertModelFieldEditor<T> : SingleInsertModelFieldEditor where T: ModelEditorBase
    {
        private readonly SingleInsertModelField m_descriptor;
        /// <summary>
        /// Not readonly: SetData, FromXml and the Item setter all replace it, and may set it to
        /// null.
        /// </summary>
        private T m_item;

        public SingleInsertModelFieldEditor(ModelEditorBase editor, SingleInsertModelField descriptor)
            : base(editor)
        {
            m_descriptor = descriptor;
            // The descriptor must hold at least one reference, because the first one supplies the
            // initial nested editor. That editor is only built here, and its defaults are applied
            // later by Init.
            m_item = (T)descriptor.References[0].Insert.Model.CreateEditor(editor.EditionContext);
        }

        internal override void Init(EditionContext context)
        {
            // Init does not check for null, so it relies on the item that the constructor created.
            m_item.Init(context);
        }

        /// <summary> Le champ auquel est associé cet éditeur </summary>
        public override ModelField Descriptor
        {
            get { return m_descriptor; }
        }

        /// <summary> F6220 - accélérer le versioning et l'instanciation en remplaçant les types Insert par des strings : 
        ///             la classe MultipleInsertModelFieldEditor a 2 nouvelles méthodes IndexOf et Count qui permettent de 
        ///             supprimer les fonctions GetInsertIndex, GetInsertCount et GetInsertItems équivalentes dans les
        ///             spécialisations de RuleContext </summary> 
        public override object ExpressionValue
        {
            // Expressions see the nested editor itself, not a scalar value.
            get { return m_item; }
        }

        protected override void InternalValidate()
        {
            if (m_item != null)
            {
                // The nested editor is always validated as a creation, whatever action the caller
                // is performing.
                m_item.Validate(ActionType.Creation);
            }
        }

        internal override ModelEditorBase InternalItem
        {
            get { return m_item; }
        }

        internal override void ResetFieldValues(bool resetMultipleInsertion)
        {
            // Clears the values inside the current nested editor but keeps the editor instance, so
            // the field stays non-null.
            if (m_item != null)
            {
                foreach (ModelFieldEditorBase field in m_item.Fields)
                {
                    field.ResetFieldValues(resetMultipleInsertion);
                }
            }
        }

        /// <summary> Elément inséré </summary>
        public T Item
        {
            get { return m_item; }
            set { m_item = value; }
        }

        /// <summary>
        /// The result has the shape {item: {model: &lt;nested data&gt;}, errors: [...]}, or item
        /// set to a null node when the insert is empty.
        /// </summary>
        public override ObjectNode GetData()
        {
            ObjectNode obj = new ObjectNode();
            if (m_item != null)
            {
                ObjectNode item = new ObjectNode();
                item.Add("model", m_item.GetData());
                obj.Add("item", item);
            }
            else
            {
                obj.Add("item", NullNode.Instance);
            }
            obj.Add("errors", GetValidationErrors());
            return obj;
        }

        public override void SetData(ObjectNode data)
        {
            // An "item" node of any other type, a missing "model" object, or a type that matches
            // no reference all leave the current item unchanged.
            var node = data["item"];
            if (node is NullNode)
            {
                m_item = null;
            }
            else if (node is ObjectNode)
            {
                var item = ((ObjectNode)node).GetObject("model");
                if (item != null)
                {
                    string type = item.GetString("$type");
                    Guid? typeId = item.GetGuid("$typeId");
                    InsertReference reference = null;
                    // A "$typeId" takes precedence over "$type". The name is consulted only when
                    // no id is supplied.
                    if (typeId.HasValue)
                    {
                        reference = m_descriptor.References.FirstOrDefault(m => m.Insert.Model.Id == typeId.Value);
                    }
                    else if (!string.IsNullOrEmpty(type))
                    {
                        reference = m_descriptor.References.FirstOrDefault(m => m.Insert.Model.Name == type);
                    }
                    if (reference != null)
                    {
                        Entities.Model model = reference.Insert.Model;
                        if (model != null)
                        {
                            // A fresh editor is built and initialized with defaults before the
                            // incoming data is applied, so fields missing from the node keep their
                            // default values.
                            m_item = (T)model.CreateEditor(EditionContext);
                            m_item.Init(EditionContext);
                            m_item.SetData(item);
                        }
                    }
                }
            }
        }

        public override void ToXml(XmlWriter writer, bool ignorePracticians)
        {
            if (m_item != null)
            {
                // The nested XML is wrapped in an element named after this field. An empty insert
                // is written as the same element carrying is_null="true", which FromXml reads
                // back.
                writer.WriteStartElement(Descriptor.FilteredName);
                m_item.ToXml(writer, ignorePracticians);
                writer.WriteEndElement();
            }
            else
            {
                writer.WriteStartElement(Descriptor.FilteredName);
                writer.WriteAttributeString("is_null", "true");
                writer.WriteEndElement();
            }
        }

        public override void FromXml(XmlElement element)
        {
            if (element.GetAttribute("is_null") == "true")
            {
                m_item = null;
            }
            else
            {
                // Only the first child element is read, and text or other node types are skipped.
                // An element with no child element empties the insert.
                var child = element.ChildNodes.OfType<XmlElement>().FirstOrDefault();
                if (child == null)
                {
                    m_item = null;
                }
                else
                {
                    Entities.Model model = null;
                    // A model_id attribute selects the reference by GUID. Otherwise the child
                    // element's name must equal a model name. First throws when no reference
                    // matches, whereas SetData quietly keeps the old item in that case.
                    if (child.HasAttribute("model_id"))
                    {
                        Guid id = new Guid(child.Attributes["model_id"].Value);
                        model = m_descriptor.References.First(m => m.Insert.Model.Id == id).Insert.Model;
                    }
                    else
                    {
                        model = m_descriptor.References.First(m => m.Insert.Model.Name == child.Name).Insert.Model;
                    }
                    if (model == null)
                    {
                        m_item = null;
                    }
                    else
                    {
                        m_item = (T)model.CreateEditor(EditionContext);
                        m_item.Init(EditionContext);
                        m_item.FromXml(child);
                    }
                }
            }
        }

        internal override void GetPatientContextValues(EditionContext context, List<PatientContextValue> values)
        {
            if (m_item != null)
            {
                m_item.GetPatientContextValues(context, values);
            }
        }

        /// <summary>
        /// The field reports an error when it has errors of its own or when the nested editor has
        /// any.
        /// </summary>
        public override bool HasError
        {
            get
            {
                if (base.HasError)
                {
                    return true;
                }
                if (m_item != null)
                {
                    return m_item.HasError;
                }
                return false;
            }
        }

        /// <summary>
        /// Clears both levels so that stale nested errors do not survive.
        /// </summary>
        internal override void ClearErrors()
        {
            base.ClearErrors();
            if (m_item != null)
            {
                m_item.ClearErrors();
            }
        }

        internal override IEnumerable<string> GetWarnings()
        {
            foreach (string warning in base.GetWarnings())
            {
                yield return warning;
            }
            if (m_item != null)
            {
                foreach (var field in m_item.Fields)
                {
                    foreach (string warning in field.GetWarnings())
                    {
                        yield return warning;
                    }
                }
            }
        }

        /// <summary>
        /// The field's own errors come first, then each nested field's errors prefixed with this
        /// field's name and the nested field's name.
        /// </summary>
        internal override IEnumerable<string> GetErrors()
        {
            foreach (string error in base.GetErrors())
            {
                yield return error;
            }
            if (m_item != null)
            {
                foreach (var field in m_item.Fields)
                {
                    foreach (string error in field.GetErrors())
                    {
                        yield return Name + " - " + field.Name +" - " + error;
                    }
                }
            }
        }

        /// <summary>
        /// The collection hooks below just forward to the nested editor and add nothing when the
        /// insert is empty.
        /// </summary>
        internal override void GetPracticianIds(HashSet<int> ids)
        {
            if (m_item != null)
            {
                m_item.GetPracticianIds(ids);
            }
        }

        internal override void GetExternalNomenclatureItems(HashSet<Guid> ids)
        {
            if (m_item != null)
            {
                m_item.GetExternalNomenclatureItems(ids);
            }
        }

        internal override void RefillExternalNomenclatureItems()
        {
            if (m_item != null)
            {
                m_item.RefillExternalNomenclatureItems();
            }
        }

        internal override void GetFileIdentifiers(HashSet<Guid> ids)
        {
            if (m_item != null)
            {
                m_item.GetFileIdentifiers(ids);
            }
        }

        /// <summary>
        /// An empty insert reports that it can contain neither files nor patient activities.
        /// </summary>
        internal override bool CanContainsFile
        {
            get
            {
                if (m_item != null)
                {
                    return m_item.CanContainsFile;
                }
                return false;
            }
        }

        internal override bool CanContainsPatientActivity
        {
            get
            {
                if (m_item != null)
                {
                    return m_item.CanContainsPatientActivity;
                }
                return false;
            }
        }

        public override void UpdateSubFormIds(List<SubFormIdentifier> identifiers)
        {
            if (Item != null)
            {
                Item.UpdateSubFormIds(identifiers);
            }
        }

        public override void GetSubFormIdentifiers(List<SubFormIdentifier> identifiers)
        {
            if (Item != null)
            {
                Item.GetSubFormIdentifiers(identifiers);
            }
        }

        internal override void GetPatientActivities(EditionContext context, ActionType actionType, List<PatientActivity> values)
        {
            if (m_item != null)
            {
                m_item.GetPatientActivities(context, actionType, values);
            }
        }

        internal override void GetUsedNomenclatureItems(List<Guid> nomenclatureItemIds)
        {
            if (Item != null)
            {
                Item.GetUsedNomenclatureItems(nomenclatureItemIds);
            }
        }
    }
}
