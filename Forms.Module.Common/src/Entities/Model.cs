/*
 * Defines the model entity that holds the fields, field groups, functions, handlers and bookmarks
 * of a form, nomenclature, insert or page, and takes its name from that parent. ReadData loads
 * every child entity from an XML element, and SetParent points each child back at the model.
 * InternalPrepare flattens direct and grouped fields and functions into cached lists, which the
 * AllFields, AllFunctions and IModel accessors return after calling Prepare. RegisterContext walks
 * those fields to register nested nomenclature and insert models, builds the dependency-ordered
 * field list and registers functions and handlers. GetSchema writes the persistent fields, with
 * nested insert models, to an XML string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Text;
using Forms.Module.Contracts;
using System.Globalization;
using Forms.Module.Common.Model;
using Forms.Module.Contracts.Services.Logger;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Classe représentant la définition d'un modèle d'éléments pour un formulaire ou une insertion.
    /// </summary>
    public sealed class Model : ModelFieldContainer, IModel
    {
        /// <summary>
        /// Obtient le nom du modèle.
        /// </summary>
        public string Name
        {
            // The name is derived, not stored: for a Form, Nomenclature, Insert or Page parent,
            // the parent's Name is passed through Utils.FilterName. A null parent matches none of
            // the is tests and throws like any other parent type, so the model must have one of
            // these four parents whenever Name is read, including during GetSchema.
            get
            {
                if (Parent is Form)
                    return Utils.FilterName(((Form)Parent).Name);
                if (Parent is Nomenclature)
                    return Utils.FilterName(((Nomenclature)Parent).Name);
                if (Parent is Insert)
                    return Utils.FilterName(((Insert)Parent).Name);
                if (Parent is Page)
                    return Utils.FilterName(((Page)Parent).Name);
                throw new Exception("Unexpected parent type");
            }
        }

        /// <summary>
        /// Inscrit le modèle dans un contexte d'enregistrement. 
        /// </summary>
        /// <param name="registrationContext">Contexte d'enregistrement.</param>
        public void RegisterContext(RegistrationContext registrationContext)
        {
            // Précalcul pour accélérer les accès.
            Prepare();

            // Si on n'est pas en enregistrement d'une nomenclature, on ajoute le modèle au contexte
            // Dans le cas des nomenclatures, le modèle est ignoré car il est utilisé juste pour stocker des signets
            if ((registrationContext.RegistrationMode != RegistrationMode.Nomenclature) &&
                !(registrationContext.AddModel(this)))
            {
                // AddModel is only called outside nomenclature mode, because the &&
                // short-circuits; when it returns false, this call walks no fields, bookmarks or
                // functions. In nomenclature mode nothing is added here and the walk below always
                // runs.
                return;
            }

            #region Champs

            // Pour chaque champ du modèle :
            //      * Inscrit les nomenclatures attachées au modèle.
            //      * Inscrit les inserts utilisés par le modèle.
            //      * Calcule les dépendances entre champs.
            foreach (ModelField field in m_allFields)
            {
                // The nested nomenclature's model is registered with the mode forced to
                // Nomenclature, so that call skips AddModel and function registration. The
                // caller's mode must be restored before the next field, or the rest of this model
                // would be treated as a nomenclature.
                if (field is NomenclatureModelField)
                {
                    Nomenclature nomenclature = ((NomenclatureModelField)field).Nomenclature;
                    RegistrationMode oldMode = registrationContext.RegistrationMode;
                    registrationContext.RegistrationMode = RegistrationMode.Nomenclature;
                    nomenclature.Model.RegisterContext(registrationContext);
                    registrationContext.RegistrationMode = oldMode;
                    // The nomenclature is added only after its model has been registered and the
                    // mode has been put back.
                    registrationContext.AddNomenclature(nomenclature);
                }
                else if (field is InsertModelField)
                {
                    // Each referenced insert model is registered in the current mode, skipping any
                    // model already listed in registrationContext.Models.
                    foreach (InsertReference insertRef in ((InsertModelField)field).References)
                    {
                        Model model = insertRef.Insert.Model;
                        if (!registrationContext.Models.Contains(model))
                            model.RegisterContext(registrationContext);
                    }
                }

                // Every field, whatever its kind, appends to m_fieldsSortedByDependency through
                // GetReferencedFields. This is the only place the list is filled, so
                // FieldsSortedByDependency is empty until RegisterContext has run, and fields are
                // handed over in m_allFields order.
                field.GetReferencedFields(m_fieldsSortedByDependency);
            }

            #endregion

            #region Signets

            // Inscrit les nomenclatures utilisées par les signets
            foreach (ModelReference signet in ModelReferences)
            {
                // Referenced models are registered in nomenclature mode, so they are not added
                // through AddModel and get no functions registered. Only their fields and
                // bookmarks are walked, and then the caller's mode is restored.
                RegistrationMode oldMode = registrationContext.RegistrationMode;
                registrationContext.RegistrationMode = RegistrationMode.Nomenclature;
                signet.Model.RegisterContext(registrationContext);
                registrationContext.RegistrationMode = oldMode;
            }

            #endregion

            // Pas d'enregistrement des fonctions pour les nomenclatures
            if (registrationContext.RegistrationMode != RegistrationMode.Nomenclature)
            {
                // Fonctions.
                foreach (Function function in m_allFunctions)
                    function.RegisterContext(registrationContext);

                // Gestionnaires d'événements.
                foreach (EventHandlerFunction evt in m_EventHandlers)
                    evt.RegisterContext(registrationContext);

                // Gestionnaires de messages.
                foreach (PostMessageHandlerFunction postMsg in m_PostMessageHandlers)
                    postMsg.RegisterContext(registrationContext);
            }
        }

        #region IModel

        /// <summary>
        /// Direct fields come first, then each group's fields in group order. This order drives the
        /// registration walk and the schema's order attribute. InternalPrepare appends without
        /// clearing, so each run adds another copy of every entry.
        /// </summary>
        private readonly List<ModelField> m_allFields = new List<ModelField>();
        /// <summary>
        /// Direct functions followed by the functions of each function group; they are registered
        /// by RegisterContext only outside nomenclature mode.
        /// </summary>
        private readonly List<Function> m_allFunctions = new List<Function>();
        /// <summary>
        /// Private and filled only by the GetReferencedFields calls in RegisterContext, never by
        /// InternalPrepare.
        /// </summary>
        private readonly List<ModelField> m_fieldsSortedByDependency = new List<ModelField>();

        /// <summary>
        /// Méthode appelée avant tout traitement pour précalculer des informations, toujours appelée avant un accès à un champ ou une méthode.
        /// </summary>
        protected override void InternalPrepare()
        {
            // Champs du modèle.
            m_allFields.AddRange(Fields);

            // Champs des groupes de champs.
            foreach (ModelFieldGroup fieldGroup in Groups)
                m_allFields.AddRange(fieldGroup.Fields);

            // Fonctions du modèle.
            m_allFunctions.AddRange(Functions);

            // Fonctions des groupes de fonctions.
            foreach (FunctionGroup functionGroup in FunctionGroups)
                m_allFunctions.AddRange(functionGroup.Functions);
        }

        /// <summary>
        /// Champs triés par ordre de dépendance. L'ordre de dépendance
        /// est tel que, dans cette liste, chaque champ ne dépend pas d'un champ
        /// qui le précède dans cette liste.
        /// </summary>
        public List<ModelField> FieldsSortedByDependency
        {
            // Prepare builds the flattened lists but not this one, so the list read here reflects
            // only what RegisterContext has added.
            get
            {
                Prepare();
                return m_fieldsSortedByDependency;
            }
        }

        /// <summary>
        /// Liste des champs.
        /// </summary>
        public List<ModelField> AllFields
        {
            // Returns the live internal list rather than a copy, so a caller that adds or removes
            // entries changes what RegisterContext and GetSchema walk.
            get
            {
                Prepare();
                return m_allFields;
            }
        }

        /// <summary>
        /// Liste des fonctions.
        /// </summary>
        public List<Function> AllFunctions
        {
            // Same live-list behaviour as AllFields: callers share the instance the model
            // registers from.
            get
            {
                Prepare();
                return m_allFunctions;
            }
        }

        /// <summary>
        /// Créateur d'éditeur de modèle.
        /// </summary>
        /// <param name="context">Contexte d'édition.</param>
        /// <returns>L'éditeur de modèle.</returns>
        public ModelEditorBase CreateEditor(EditionContext context)
        {
            // Editor creation is delegated to the descriptor of the Module returned by
            // GetLastAncestor, so the concrete editor type is decided by that module, not by the
            // model.
            return GetLastAncestor<Module>().Descriptor.CreateModelEditor(context, this);
        }

        IEnumerable<IModelField> IModel.Fields
        {
            get
            {
                Prepare();
                // Only Persistent fields are exposed, copied into an array, so later changes to
                // m_allFields do not show through. Non-persistent fields are reachable only
                // through AllFields.
                return m_allFields.Where(f => f.Persistent).ToArray();
            }
        }

        IEnumerable<IModelBookmark> IModel.Bookmarks
        {
            get
            {
                Prepare();
                // Each bookmark is turned into a value-less contract descriptor, and a new array
                // is built on every read. Select throws if Bookmarks has been set to null.
                return Bookmarks.Select(b => b.ConvertToContractBookmark()).ToArray();
            }
        }
        #endregion
        #region Schema


        /// <summary>
        /// Writes one element for a model, with one child element per persistent field, recursing
        /// into the models of insert fields so nested inserts appear inside their field element.
        /// Fields are tested against the interfaces in a fixed order and the first match sets the
        /// type attribute, so a field implementing several of them takes the earliest branch.
        /// </summary>
        private static void FillModelSchema(XmlWriter writer, Model model)
        {
            // On écrit l'élément portant le nom du modèle
            writer.WriteStartElement(model.Name);

            // GUIDs go through Convention.FormatGuid, as do field_id and nomenclature_id, so every
            // identifier in the schema shares one text form.
            writer.WriteAttributeString("model_id", Convention.FormatGuid(model.Id));

            // The filter runs before the loop, so order counts persistent fields only. For
            // example, with direct fields A (persistent) and B (not) and a group holding C
            // (persistent), A gets 0 and C gets 1.
            int order = 0;
            foreach (ModelField field in model.AllFields.Where(f => f.Persistent))
            {
                writer.WriteStartElement(field.FilteredName);


                writer.WriteAttributeString("field_id", Convention.FormatGuid(field.Id));
                // label carries the French text, or null when the field has no translated label.
                writer.WriteAttributeString("label", field.Label != null ? field.Label.French : null);
                writer.WriteAttributeString("order", order.ToString());
                // Booleans are written as lower-case true or false by lowering bool.ToString().
                writer.WriteAttributeString("semanticIndexed", field.SemanticIndexed.ToString().ToLower());
                order++;

                if (field is IIntegerModelField)
                {
                    var intField = ((IIntegerModelField)field);
                    writer.WriteAttributeString("type", "integer");

                    writer.WriteAttributeString("mandatory", intField.Mandatory.ToString().ToLower());
                    // Numeric bounds use the invariant culture, so the decimal separator never
                    // follows the server's locale.
                    writer.WriteAttributeString("min_value", intField.MinValue.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("max_value", intField.MaxValue.ToString(CultureInfo.InvariantCulture));

                    // Only integer fields carry used_as_practician_id.
                    writer.WriteAttributeString("used_as_practician_id", intField.IsUsedAsPracticianId.ToString().ToLower());
                }
                else if (field is IRealModelField)
                {
                    var realField = ((IRealModelField)field);
                    writer.WriteAttributeString("type", "real");
                    writer.WriteAttributeString("mandatory", realField.Mandatory.ToString().ToLower());
                    writer.WriteAttributeString("min_value", realField.MinValue.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("max_value", realField.MaxValue.ToString(CultureInfo.InvariantCulture));
                    // precision is written only for real fields.
                    writer.WriteAttributeString("precision", realField.Precision.ToString(CultureInfo.InvariantCulture));
                }
                else if (field is IStringModelField)
                {
                    var strField = ((IStringModelField)field);
                    writer.WriteAttributeString("type", "string");
                    writer.WriteAttributeString("mandatory", strField.Mandatory.ToString().ToLower());
                    // String fields express their bounds as min_length and max_length instead of
                    // min_value and max_value.
                    writer.WriteAttributeString("min_length", strField.MinLength.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("max_length", strField.MaxLength.ToString(CultureInfo.InvariantCulture));
                }
                else if (field is IRichTextModelField)
                {
                    var richTextField = ((IRichTextModelField)field);
                    writer.WriteAttributeString("type", "rich_text");
                    writer.WriteAttributeString("mandatory", richTextField.Mandatory.ToString().ToLower());
                }
                else if (field is IDateModelField)
                {
                    IDateModelField dateField = ((IDateModelField)field);
                    writer.WriteAttributeString("type", "date");
                    writer.WriteAttributeString("mandatory", dateField.Mandatory.ToString().ToLower());
                    // Date bounds use the culture-independent sortable 's' pattern,
                    // yyyy-MM-ddTHH:mm:ss.
                    writer.WriteAttributeString("min_value", dateField.MinValue.ToString("s", CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("max_value", dateField.MaxValue.ToString("s", CultureInfo.InvariantCulture));
                }
                else if (field is IDurationModelField)
                {
                    IDurationModelField durationField = ((IDurationModelField)field);
                    writer.WriteAttributeString("type", "duration");
                    writer.WriteAttributeString("mandatory", durationField.Mandatory.ToString().ToLower());
                    // Duration bounds use the invariant constant 'c' format.
                    writer.WriteAttributeString("min_value", durationField.MinValue.ToString("c", CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("max_value", durationField.MaxValue.ToString("c", CultureInfo.InvariantCulture));
                }
                else if (field is INomenclatureModelField)
                {
                    var nomenField = ((INomenclatureModelField)field);
                    writer.WriteAttributeString("type", "nomenclature");
                    writer.WriteAttributeString("mandatory", nomenField.Mandatory.ToString().ToLower());
                    // Nomenclature fields reference their nomenclature by id only; its content is
                    // not written into this schema.
                    writer.WriteAttributeString("nomenclature_id", Convention.FormatGuid(nomenField.NomenclatureId));
                }
                else if (field is IBooleanModelField)
                {
                    var boolField = ((IBooleanModelField)field);
                    writer.WriteAttributeString("type", "bool");
                    writer.WriteAttributeString("mandatory", boolField.Mandatory.ToString().ToLower());
                }
                else if (field is ISingleInsertModelField)
                {
                    var insertField = ((ISingleInsertModelField)field);
                    writer.WriteAttributeString("type", "single_insert");

                    // Models of concrete type Model are written as child elements of this field
                    // element by a recursive call; single insert fields get no mandatory
                    // attribute.
                    foreach (var insertItem in insertField.Models.OfType<Model>())
                    {
                        FillModelSchema(writer, insertItem);
                    }

                }
                else if (field is IMultipleInsertModelField)
                {
                    var insertField = ((IMultipleInsertModelField)field);
                    writer.WriteAttributeString("type", "multiple_insert");

                    // For multiple inserts, min_value and max_value hold MinCount and MaxCount
                    // rather than value bounds.
                    writer.WriteAttributeString("min_value", insertField.MinCount.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("max_value", insertField.MaxCount.ToString(CultureInfo.InvariantCulture));

                    foreach (var insertItem in insertField.Models.OfType<Model>())
                    {
                        FillModelSchema(writer, insertItem);
                    }
                }
                else if (field is IFileModelField)
                {
                    // File, timeline and table fields carry only the common attributes and their
                    // type.
                    writer.WriteAttributeString("type", "file");
                }
                else if (field is ITimeLineField)
                {
                    writer.WriteAttributeString("type", "timeline");
                }
                else if (field is ITableField)
                {
                    writer.WriteAttributeString("type", "tableau");
                }
                else
                {
                    // A persistent field of any other type aborts the whole schema, and the
                    // exception propagates out of GetSchema.
                    throw new NotSupportedException("Type de champ inattendu lors de la récupération du schéma.");
                }

                // Closes the field element after any nested insert model elements.
                writer.WriteEndElement();
            }
            // Closes the model element opened at the start, so recursive calls stay nested inside
            // their field element.
            writer.WriteEndElement();
        }

        /// <summary>
        /// Récupère le schéma d'un modèle standard.
        /// </summary>
        /// <returns>Schéma du modèle associé au formulaire.</returns>

        public string GetSchema()
        {
            var sb = new StringBuilder();

            // The writer is disposed at the end of the using block, before the builder is read, so
            // all buffered output is in sb when ToString runs.
            using (var writer = XmlWriter.Create(sb))
            {
                FillModelSchema(writer, this);
            }

            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="Model"/>.
        /// </summary>
        /// <param name="entities">Entités déjà chargées.</param>
        /// <param name="id">Id du modèle.</param>
        internal Model(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

        #region Entity

        /// <summary>
        /// Sets this model's parent, then points every owned child back at this model. Single
        /// expressions and the create and edit functions are null-checked because ReadData reads
        /// them with no fallback. Arrays are iterated directly because ReadData passes an empty
        /// array as the fallback for each one.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            foreach (ModelFieldGroup i in m_Groups) i.SetParent(this);
            foreach (ValidationRule i in m_ValidationRules) i.SetParent(this);
            if (m_ContextDate != null) m_ContextDate.SetParent(this);
            if (m_ContextEndDate != null) m_ContextEndDate.SetParent(this);
            if (m_ContextPractician != null) m_ContextPractician.SetParent(this);
            if (m_ContextExternPractician != null) m_ContextExternPractician.SetParent(this);
            if (m_ContextVenue != null) m_ContextVenue.SetParent(this);
            if (m_ContextSummary != null) m_ContextSummary.SetParent(this);
            if (m_ContextFormattedTextData != null) m_ContextFormattedTextData.SetParent(this);
            if (m_ContextResponsabilityCenter != null) m_ContextResponsabilityCenter.SetParent(this);
            foreach (Function i in m_Functions) i.SetParent(this);
            foreach (FunctionGroup i in m_FunctionGroups) i.SetParent(this);
            foreach (EventHandlerFunction i in m_EventHandlers) i.SetParent(this);
            foreach (PostMessageHandlerFunction i in m_PostMessageHandlers) i.SetParent(this);
            foreach (ModelReference i in m_ModelReferences) i.SetParent(this);
            foreach (PatientContextValue i in m_PatientContextValues) i.SetParent(this);
            foreach (PatientActivity i in m_PatientActivities) i.SetParent(this);
            foreach (PatientAntecedent i in m_PatientAntecedents) i.SetParent(this);
            foreach (ModelBookmark i in m_Bookmarks) i.SetParent(this);
            if (m_OnCreateFunction != null) m_OnCreateFunction.SetParent(this);
            if (m_OnEditFunction != null) m_OnEditFunction.SetParent(this);
        }

        /// <summary>
        /// Each child is read by name through the shared entities dictionary, with this model as
        /// owner. The base class's data is read last, after every property of this class.
        /// </summary>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Groups = ReadEntities<ModelFieldGroup>(this, entities, element, "Groups", new ModelFieldGroup[0]);
            m_ValidationRules = ReadEntities<ValidationRule>(this, entities, element, "ValidationRules", new ValidationRule[0]);
            m_ContextDate = ReadEntity<Expression>(this, entities, element, "ContextDate");
            m_ContextEndDate = ReadEntity<Expression>(this, entities, element, "ContextEndDate");
            m_ContextPractician = ReadEntity<Expression>(this, entities, element, "ContextPractician");
            m_ContextExternPractician = ReadEntity<Expression>(this, entities, element, "ContextExternPractician");
            m_ContextVenue = ReadEntity<Expression>(this, entities, element, "ContextVenue");
            m_ContextSummary = ReadEntity<Expression>(this, entities, element, "ContextSummary");
            m_ContextFormattedTextData = ReadEntity<Expression>(this, entities, element, "ContextFormattedTextData");
            m_ContextResponsabilityCenter = ReadEntity<Expression>(this, entities, element, "ContextResponsabilityCenter");
            m_Functions = ReadEntities<Function>(this, entities, element, "Functions", new Function[0]);
            m_FunctionGroups = ReadEntities<FunctionGroup>(this, entities, element, "FunctionGroups", new FunctionGroup[0]);
            m_EventHandlers = ReadEntities<EventHandlerFunction>(this, entities, element, "EventHandlers", new EventHandlerFunction[0]);
            m_PostMessageHandlers = ReadEntities<PostMessageHandlerFunction>(this, entities, element, "PostMessageHandlers", new PostMessageHandlerFunction[0]);
            m_ModelReferences = ReadEntities<ModelReference>(this, entities, element, "ModelReferences", new ModelReference[0]);
            m_PatientContextValues = ReadEntities<PatientContextValue>(this, entities, element, "PatientContextValues", new PatientContextValue[0]);
            m_PatientActivities = ReadEntities<PatientActivity>(this, entities, element, "PatientActivities", new PatientActivity[0]);
            m_PatientAntecedents = ReadEntities<PatientAntecedent>(this, entities, element, "PatientAntecedents", new PatientAntecedent[0]);
            m_Bookmarks = ReadEntities<ModelBookmark>(this, entities, element, "Bookmarks", new ModelBookmark[0]);
            m_OnCreateFunction = ReadEntity<LocalFunction>(this, entities, element, "OnCreateFunction");
            m_OnEditFunction = ReadEntity<LocalFunction>(this, entities, element, "OnEditFunction");
            base.ReadData(entities, element);
        }

        private ModelFieldGroup[] m_Groups;
        /// <summary>
        /// InternalPrepare copies Groups, Functions and FunctionGroups into the flattened lists;
        /// assigning a new array afterwards leaves lists already built unchanged.
        /// </summary>
        public ModelFieldGroup[] Groups { get { return m_Groups; } set { m_Groups = value; } }

        private ValidationRule[] m_ValidationRules;
        public ValidationRule[] ValidationRules { get { return m_ValidationRules; } set { m_ValidationRules = value; } }

        private Expression m_ContextDate;
        public Expression ContextDate { get { return m_ContextDate; } set { m_ContextDate = value; } }

        private Expression m_ContextEndDate;
        public Expression ContextEndDate { get { return m_ContextEndDate; } set { m_ContextEndDate = value; } }

        private Expression m_ContextPractician;
        public Expression ContextPractician { get { return m_ContextPractician; } set { m_ContextPractician = value; } }

        private Expression m_ContextExternPractician;
        public Expression ContextExternPractician { get { return m_ContextExternPractician; } set { m_ContextExternPractician = value; } }

        private Expression m_ContextVenue;
        public Expression ContextVenue { get { return m_ContextVenue; } set { m_ContextVenue = value; } }

        private Expression m_ContextSummary;
        public Expression ContextSummary { get { return m_ContextSummary; } set { m_ContextSummary = value; } }

        private Expression m_ContextFormattedTextData;
        public Expression ContextFormattedTextData { get { return m_ContextFormattedTextData; } set { m_ContextFormattedTextData = value; } }

        private Expression m_ContextResponsabilityCenter;
        public Expression ContextResponsabilityCenter { get { return m_ContextResponsabilityCenter; } set { m_ContextResponsabilityCenter = value; } }

        private Function[] m_Functions;
        public Function[] Functions { get { return m_Functions; } set { m_Functions = value; } }

        private FunctionGroup[] m_FunctionGroups;
        public FunctionGroup[] FunctionGroups { get { return m_FunctionGroups; } set { m_FunctionGroups = value; } }

        private EventHandlerFunction[] m_EventHandlers;
        public EventHandlerFunction[] EventHandlers { get { return m_EventHandlers; } set { m_EventHandlers = value; } }

        private PostMessageHandlerFunction[] m_PostMessageHandlers;
        public PostMessageHandlerFunction[] PostMessageHandlers { get { return m_PostMessageHandlers; } set { m_PostMessageHandlers = value; } }

        private ModelReference[] m_ModelReferences;
        /// <summary>
        /// Each referenced model is registered in nomenclature mode by RegisterContext.
        /// </summary>
        public ModelReference[] ModelReferences { get { return m_ModelReferences; } set { m_ModelReferences = value; } }

        private PatientContextValue[] m_PatientContextValues;
        public PatientContextValue[] PatientContextValues { get { return m_PatientContextValues; } set { m_PatientContextValues = value; } }

        private PatientActivity[] m_PatientActivities;
        public PatientActivity[] PatientActivities { get { return m_PatientActivities; } set { m_PatientActivities = value; } }

        private PatientAntecedent[] m_PatientAntecedents;
        public PatientAntecedent[] PatientAntecedents { get { return m_PatientAntecedents; } set { m_PatientAntecedents = value; } }

        private ModelBookmark[] m_Bookmarks;
        /// <summary>
        /// Exposed to contract callers through IModel.Bookmarks after ConvertToContractBookmark.
        /// </summary>
        public ModelBookmark[] Bookmarks { get { return m_Bookmarks; } set { m_Bookmarks = value; } }

        private LocalFunction m_OnCreateFunction;
        public LocalFunction OnCreateFunction { get { return m_OnCreateFunction; } set { m_OnCreateFunction = value; } }

        private LocalFunction m_OnEditFunction;
        public LocalFunction OnEditFunction { get { return m_OnEditFunction; } set { m_OnEditFunction = value; } }

        public override void Accept(IEntityVisitor visitor)
        {
            // Double dispatch: passing this as a Model selects the visitor's Model overload at
            // compile time.
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            // Same double dispatch for switches: the switch's Model overload computes the result.
            return s.Get(this);
        }
        #endregion
    }
}
