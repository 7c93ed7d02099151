/*
 * Base class for every field editor in a form model. It holds the parent model editor and two
 * message lists, errors and warnings, that the validation flow fills. Validate clears both lists
 * and then, for persistent fields only, calls the subclass's InternalValidate. Subclasses report
 * through Errors, which GetData exposes via GetValidationErrors and which GetErrors exposes as
 * prefixed text. The many virtual methods that do nothing by default act as traversal hooks.
 * Editors that hold nested model editors, such as the single-insert editor, override them to pass
 * the call down into the nested editors.
 */
using System;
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
    public abstract class ModelFieldEditorBase
    {
        private readonly ModelEditorBase m_parent;
        /// <summary>
        /// Both lists are created once in the constructor and only cleared afterwards, so the
        /// Errors and Warnings properties always return the same live instances.
        /// </summary>
        private readonly List<ValidationMessage> m_errors;
        private readonly List<ValidationMessage> m_warnings;

        public abstract object ExpressionValue { get; }
        public abstract ModelField Descriptor { get; }
        internal abstract void Init(EditionContext context);
        public abstract void SetData(ObjectNode data);
        public abstract ObjectNode GetData();
        protected abstract void InternalValidate();
        internal abstract void ResetFieldValues(bool resetMultipleInsertion);
        public abstract void ToXml(XmlWriter writer, bool ignorePracticians);
        public abstract void FromXml(XmlElement element);
        internal abstract void GetPatientContextValues(EditionContext context, List<PatientContextValue> values);

        public ModelFieldEditorBase(ModelEditorBase parent)
        {
            m_parent = parent;
            m_errors = new List<ValidationMessage>();
            m_warnings = new List<ValidationMessage>();
        }

        public ModelEditorBase Parent
        {
            get { return m_parent; }
        }

        /// <summary>
        /// Same object as Parent, exposed under a second name.
        /// </summary>
        public ModelEditorBase ModelEditor
        {
            get { return m_parent; }
        }

        public EditionContext EditionContext
        {
            get { return m_parent.EditionContext; }
        }

        public List<ValidationMessage> Errors
        {
            get { return m_errors; }
        }

        public List<ValidationMessage> Warnings
        {
            get { return m_warnings; }
        }

        /// <summary> Le nom du champ sans caractère accentué </summary> 
        public string Name
        {
            get { return Descriptor.FilteredName; }
        }

        /// <summary>
        /// Builds the "errors" array that subclasses place in GetData: one object per error, with
        /// its id under "$id" and its text under "$msg", in insertion order. An editor with no
        /// errors yields an empty array, not null.
        /// </summary>
        internal ArrayNode GetValidationErrors()
        {
            ArrayNode array = new ArrayNode();
            foreach (ValidationMessage error in m_errors)
            {
                ObjectNode obj = new ObjectNode();
                obj.Add("$id", error.Id);
                obj.Add("$msg", error.Message);
                array.Add(obj);
            }
            return array;
        }

        /// <summary>
        /// Clearing first makes validation idempotent, so calling it twice does not duplicate
        /// messages. A non-persistent field ends with empty lists and therefore never reports
        /// errors.
        /// </summary>
        internal void Validate()
        {
            m_errors.Clear();
            m_warnings.Clear();
            if (Descriptor.Persistent)
            {
                InternalValidate();
            }
        }

        /// <summary>
        /// Maps the descriptor's entity-side enum value to the contract-side enum by member name.
        /// Both enums must share member names. A value with no name makes Enum.GetName return null,
        /// and Enum.Parse then throws.
        /// </summary>
        internal Forms.Module.Contracts.PatientContextValueType GetPatientContextValueType()
        {
            return (Forms.Module.Contracts.PatientContextValueType)Enum.Parse(typeof(Forms.Module.Contracts.PatientContextValueType), Enum.GetName(typeof(Entities.PatientContextValueType), Descriptor.PatientContextValueType));
        }

        /// <summary> Indique si le champ n'a pas de valeur alors qu'il est obligatoire </summary>
        public virtual bool HasError 
        {
            // True for any recorded error, such as a range error, and not only for a missing
            // mandatory value.
            get { return m_errors.Count > 0; } 
        }

        /// <summary> Indique si le champ a des avertissements </summary>
        public virtual bool HasWarning
        {
            get { return m_warnings.Count > 0; }
        }

        public virtual void UpdateSubFormIds(List<SubFormIdentifier> identifiers)
        {
        }

        public virtual void GetSubFormIdentifiers(List<SubFormIdentifier> identifiers)
        {
        }

        internal virtual IEnumerable<string> GetWarnings()
        {
            foreach (ValidationMessage warning in m_warnings)
            {
                yield return warning.Message;
            }
        }

        /// <summary>
        /// Errors are prefixed with the field name ("Name - message"), while GetWarnings yields the
        /// bare warning text.
        /// </summary>
        internal virtual IEnumerable<string> GetErrors()
        {
            foreach (ValidationMessage error in m_errors)
            {
                yield return Name + " - " + error.Message;
            }
        }

        internal virtual void ClearErrors()
        {
            m_errors.Clear();
            m_warnings.Clear();
        }

        /// <summary>
        /// The collection hooks below add nothing by default. Only editors holding nested content
        /// override them, so callers can walk every field uniformly.
        /// </summary>
        internal virtual void GetPracticianIds(HashSet<int> ids)
        {
        }

        internal virtual void GetExternalNomenclatureItems(HashSet<Guid> ids)
        {
        }

        internal virtual void GetTimeLineFields(HashSet<Guid> ids)
        {
        }

        internal virtual void RefillExternalNomenclatureItems()
        {
        }

        internal virtual void GetFileIdentifiers(HashSet<Guid> ids)
        {
        }

        internal virtual bool CanContainsFile
        {
            get { return false; }
        }

        internal virtual bool CanContainsPatientActivity
        {
            get { return false; }
        }

        internal virtual void GetPatientActivities(EditionContext context, ActionType actionType, List<PatientActivity> values)
        {
        }

        internal virtual bool CanContainsPatientAntecedent
        {
            get { return false; }
        }

        internal virtual void GetPatientAntecedents(EditionContext context, List<Forms.Module.Contracts.Services.Easily.Antecedent> values)
        {
        }

        internal virtual void GetUsedNomenclatureItems(List<Guid> nomenclatureItemIds)
        {
        }
    }
}
