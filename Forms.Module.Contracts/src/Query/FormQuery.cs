/*
 * Describes one form search as a serializable value: what to search (form ids, form-selection
 * parameter ids or document type codes), the condition, paging and sort, the deletion and
 * speciality filters, optional loading flags and the caller's access context. Most constructors
 * are thin overloads that fill in defaults and chain to one of three core constructors, one per
 * kind of form target. The QueryLoadSettings overloads chain to a core constructor and then copy
 * the flags it does not take. The type-code constructor assigns every field itself. Once built,
 * only FormIds and FormulaireSelectionId can be changed.
 */
using System;
using System.Linq;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace Forms.Module.Contracts.Query
{
    /// <summary>
    /// Requête de recherche d'une fiche de saisie.
    /// </summary>
    [Serializable]
    public sealed class FormQuery
    {
        #region Fields

        /// <summary>
        /// Not readonly because FormIds has a setter. Stays null when the query is built from
        /// form-selection parameters or document type codes.
        /// </summary>
        private Guid[] m_formIds;
        /// <summary>
        /// Set only by the type-code constructor; null for every other constructor.
        /// </summary>
        private readonly string[] m_typeDocumentCodes;
        /// <summary>
        /// Set only by the form-selection parameter constructors; null otherwise.
        /// </summary>
        private readonly Guid[] m_formParameterIds;
        private readonly Condition m_clause;
        private readonly int? m_maxResult;
        /// <summary>
        /// Assigned only by the QueryLoadSettings constructors and the type-code constructor; every
        /// other path leaves it null.
        /// </summary>
        private readonly int? m_skipResult;
        /// <summary>
        /// The reference is stored as passed, so later changes to the caller's collection are
        /// visible through SortedFields.
        /// </summary>
        private readonly IEnumerable<SortedField> m_sortedFields;
        /// <summary>
        /// Set only when exactly one form object is given; queries over several forms, raw ids,
        /// parameters or type codes leave it null.
        /// </summary>
        private readonly string m_modelName;
        private readonly FormQuerySource m_source;
        private readonly bool m_limitToCurrentSpeciality;
        /// <summary>
        /// This flag, the next one and the three include flags below are assigned only from
        /// QueryLoadSettings; other constructors leave them false or null.
        /// </summary>
        private readonly bool m_limitToCurrentSpecialityCode;
        private readonly bool m_limitToCurrentFormSelection;
        /// <summary>
        /// Overloads without a deleted parameter pass false, so null arrives only from an explicit
        /// argument or from settings.Deleted.
        /// </summary>
        private readonly bool? m_deleted;
        private readonly bool? m_includeData;
        private readonly bool? m_includeVersionFiche;
        private readonly bool? m_includeAnnotation;
        /// <summary>
        /// These three access-context values are taken by every constructor and stored unchanged.
        /// </summary>
        private readonly string m_responsabilityCenterCode;
        private readonly string[] m_specialityCodes;
        private readonly Guid? m_dossierSpecialiteId;

        #endregion

        #region Constructors

        /// <summary>
        /// Defaults the source to Active and chains to the overload below.
        /// </summary>
        public FormQuery(IForm form, Condition clause, int? maxResult, IEnumerable<SortedField> sortedFields, string responsabilityCenterCode, string[] specialityCodes, Guid? dossierSpecialiteId)
            : this(form, clause, maxResult, sortedFields, FormQuerySource.Active, responsabilityCenterCode, specialityCodes, dossierSpecialiteId)
        { }

        /// <summary>
        /// Wraps the single form in a one-element array so the array path builds the ids.
        /// </summary>
        public FormQuery(IForm form, Condition clause, int? maxResult, IEnumerable<SortedField> sortedFields, FormQuerySource source, string responsabilityCenterCode, string[] specialityCodes, Guid? dossierSpecialiteId)
            : this(new[] { form }, clause, maxResult, sortedFields, source, responsabilityCenterCode, specialityCodes, dossierSpecialiteId)
        {
            m_modelName = form.Model.Name;
        }

        public FormQuery(IForm[] forms, Condition clause, int? maxResult, IEnumerable<SortedField> sortedFields, string responsabilityCenterCode, string[] specialityCodes, Guid? dossierSpecialiteId)
            : this(forms, clause, maxResult, sortedFields, FormQuerySource.Active, responsabilityCenterCode, specialityCodes, dossierSpecialiteId)
        { }

        /// <summary>
        /// Defaults limitToCurrentSpeciality to true.
        /// </summary>
        public FormQuery(IForm[] forms, Condition clause, int? maxResult, IEnumerable<SortedField> sortedFields, FormQuerySource source, string responsabilityCenterCode, string[] specialityCodes, Guid? dossierSpecialiteId)
            : this(forms, clause, maxResult, sortedFields, source, true, responsabilityCenterCode, specialityCodes, dossierSpecialiteId)
        { }

        /// <summary>
        /// Defaults deleted to false, which is a filter value rather than null.
        /// </summary>
        public FormQuery(IForm[] forms, Condition clause, int? maxResult, IEnumerable<SortedField> sortedFields, FormQuerySource source, bool limitToCurrentSpeciality, string responsabilityCenterCode, string[] specialityCodes, Guid? dossierSpecialiteId)
            : this(forms, clause, maxResult, sortedFields, source, limitToCurrentSpeciality, false, responsabilityCenterCode, specialityCodes, dossierSpecialiteId)
        { }

        /// <summary>
        /// Core constructor for form objects. forms and each of its elements must be non-null,
        /// since Length and f.Id are read. Example: two forms give a two-element m_formIds in the
        /// same order and a null ModelName; an empty array gives an empty m_formIds and no model
        /// name either.
        /// </summary>
        public FormQuery(IForm[] forms, Condition clause, int? maxResult, IEnumerable<SortedField> sortedFields, FormQuerySource source, bool limitToCurrentSpeciality, bool? deleted, 
            string responsabilityCenterCode, string[] specialityCodes, Guid? dossierSpecialiteId)
        {
            // forms[0].Model must be non-null here.
            if (forms.Length == 1) m_modelName = (forms[0]).Model.Name;
            m_source = source;
            // Input order and duplicates are kept. ToArray builds a new array, so later changes to
            // the forms array do not reach the query.
            m_formIds = forms.Select(f => f.Id).ToArray();
            m_clause = clause;
            m_maxResult = maxResult;
            m_sortedFields = sortedFields;
            m_limitToCurrentSpeciality = limitToCurrentSpeciality;
            m_deleted = deleted;
            m_responsabilityCenterCode = responsabilityCenterCode;
            m_dossierSpecialiteId = dossierSpecialiteId;
            m_specialityCodes = specialityCodes;
        }

        /// <summary>
        /// settings must be non-null. Its MaxResult, Source, LimitToCurrentSpeciality and Deleted
        /// values go through the chain, and its remaining fields are copied below.
        /// </summary>
        public FormQuery(IForm[] forms, Condition clause, QueryLoadSettings settings, IEnumerable<SortedField> sortedFields, string responsabilityCenterCode, string[] specialityCodes, Guid? dossierSpecialiteId)
            : this(forms, clause, settings.MaxResult, sortedFields, settings.Source, settings.LimitToCurrentSpeciality, settings.Deleted, responsabilityCenterCode, specialityCodes, dossierSpecialiteId)
        {
            // Runs after the chained constructor body, which never assigns these fields, so
            // nothing set there is overwritten.
            m_includeVersionFiche = settings.IncludeVersion;
            m_includeData = settings.IncludeData;
            m_limitToCurrentSpecialityCode = settings.LimitToCurrentSpecialityCode;
            m_limitToCurrentFormSelection = settings.LimitToCurrentFormSelection;
            m_skipResult = settings.SkipResult;
            m_includeAnnotation = settings.IncludeAnnotation;
        }

        /// <summary>
        /// Single-parameter version: wraps it in an array and defaults the source to Active.
        /// </summary>
        public FormQuery(IFormSelectionModuleParameter formParameter, Condition clause, int? maxResult, IEnumerable<SortedField> sortedFields, string responsabilityCenterCode, string[] specialityCodes, Guid? dossierSpecialiteId)
            : this(new[] { formParameter }, clause, maxResult, sortedFields, FormQuerySource.Active, responsabilityCenterCode, specialityCodes, dossierSpecialiteId)
        { }

        public FormQuery(IFormSelectionModuleParameter formParameter, Condition clause, int? maxResult, IEnumerable<SortedField> sortedFields, FormQuerySource source, string responsabilityCenterCode, string[] specialityCodes, Guid? dossierSpecialiteId)
            : this(new[] { formParameter }, clause, maxResult, sortedFields, source, responsabilityCenterCode, specialityCodes, dossierSpecialiteId)
        { }

        /// <summary>
        /// Defaults the source to Active.
        /// </summary>
        public FormQuery(IFormSelectionModuleParameter[] formParameters, Condition clause, int? maxResult, IEnumerable<SortedField> sortedFields, string responsabilityCenterCode, string[] specialityCodes, Guid? dossierSpecialiteId)
            : this(formParameters, clause, maxResult, sortedFields, FormQuerySource.Active, responsabilityCenterCode, specialityCodes, dossierSpecialiteId)
        { }

        /// <summary>
        /// Defaults limitToCurrentSpeciality to true.
        /// </summary>
        public FormQuery(IFormSelectionModuleParameter[] formParameters, Condition clause, int? maxResult, IEnumerable<SortedField> sortedFields, FormQuerySource source, string responsabilityCenterCode, string[] specialityCodes, Guid? dossierSpecialiteId)
            : this(formParameters, clause, maxResult, sortedFields, source, true, responsabilityCenterCode, specialityCodes, dossierSpecialiteId)
        { }

        /// <summary>
        /// Defaults deleted to false.
        /// </summary>
        public FormQuery(IFormSelectionModuleParameter[] formParameters, Condition clause, int? maxResult, IEnumerable<SortedField> sortedFields, FormQuerySource source, bool limitToCurrentSpeciality, string responsabilityCenterCode, string[] specialityCodes, Guid? dossierSpecialiteId)
            : this(formParameters, clause, maxResult, sortedFields, source, limitToCurrentSpeciality, false, responsabilityCenterCode, specialityCodes, dossierSpecialiteId)
        { }

        /// <summary>
        /// Core constructor for form-selection parameters. Only m_formParameterIds identifies the
        /// target, and m_formIds and m_modelName stay null. Code reading FormIds must therefore
        /// handle null for these queries.
        /// </summary>
        public FormQuery(IFormSelectionModuleParameter[] formParameters, Condition clause, int? maxResult, IEnumerable<SortedField> sortedFields, FormQuerySource source, bool limitToCurrentSpeciality, 
            bool? deleted, string responsabilityCenterCode, string[] specialityCodes, Guid? dossierSpecialiteId)
        {
            m_source = source;
            // Same projection as the form path: order and duplicates are kept in a new array.
            m_formParameterIds = formParameters.Select(f => f.Id).ToArray();
            m_clause = clause;
            m_maxResult = maxResult;
            m_sortedFields = sortedFields;
            m_limitToCurrentSpeciality = limitToCurrentSpeciality;
            m_deleted = deleted;
            m_responsabilityCenterCode = responsabilityCenterCode;
            m_dossierSpecialiteId = dossierSpecialiteId;
            m_specialityCodes = specialityCodes;
        }

        /// <summary>
        /// Same pattern as the settings overload for forms: the chained values are set first, then
        /// the remaining flags are copied.
        /// </summary>
        public FormQuery(IFormSelectionModuleParameter[] formParameters, Condition clause, QueryLoadSettings settings, IEnumerable<SortedField> sortedFields, 
            string responsabilityCenterCode, string[] specialityCodes, Guid? dossierSpecialiteId)
            : this(formParameters, clause, settings.MaxResult, sortedFields, settings.Source, settings.LimitToCurrentSpeciality, settings.Deleted, responsabilityCenterCode, specialityCodes, dossierSpecialiteId)
        {
            m_includeVersionFiche = settings.IncludeVersion;
            m_includeData = settings.IncludeData;
            m_limitToCurrentSpecialityCode = settings.LimitToCurrentSpecialityCode;
            m_limitToCurrentFormSelection = settings.LimitToCurrentFormSelection;
            m_skipResult = settings.SkipResult;
            m_includeAnnotation = settings.IncludeAnnotation;
        }

        /// <summary>
        /// Constructeur simplifié de FormQuery.
        /// </summary>
        /// <param name="formIds">Array of forms id</param>
        /// <param name="clause">Conditions.</param>
        /// <param name="maxResult">Nombre maximum de résultats.</param>
        /// <param name="sortedFields">Champs du tri.</param>
        /// <param name="source">La source de la requête.</param>
        /// <param name="limitToCurrentSpeciality">Limiter au filtre courant.</param>
        /// <param name="responsabilityCenterCode">Le code du centre de responsabilité.</param>
        /// <param name="specialityCodes">Liste des spécialité associés au profil Centre de responsabilité pour la gestion des accès</param>
        /// <param name="dossierSpecialiteId">le dossier spécialité.</param>
        public FormQuery(Guid[] formIds, Condition clause, int? maxResult, IEnumerable<SortedField> sortedFields, 
            FormQuerySource source, bool limitToCurrentSpeciality, bool? deleted, string responsabilityCenterCode, 
            string[] specialityCodes, Guid? dossierSpecialiteId)
        {
            // formIds is stored as the caller's array, not copied, so later edits to it show
            // through FormIds. ModelName stays null even for a single id.
            m_source = source;
            m_formIds = formIds;
            m_clause = clause;
            m_maxResult = maxResult;
            m_sortedFields = sortedFields;
            m_limitToCurrentSpeciality = limitToCurrentSpeciality;
            m_deleted = deleted;
            m_responsabilityCenterCode = responsabilityCenterCode;
            m_dossierSpecialiteId = dossierSpecialiteId;
            m_specialityCodes = specialityCodes;
        }

        /// <summary>
        /// Settings overload over raw ids; it follows the same order of steps as the other settings
        /// overloads.
        /// </summary>
        public FormQuery(Guid[] formIds, Condition clause, QueryLoadSettings settings, IEnumerable<SortedField> sortedFields, string responsabilityCenterCode, string[] specialityCodes, Guid? dossierSpecialiteId)
            : this(formIds, clause, settings.MaxResult, sortedFields, settings.Source, settings.LimitToCurrentSpeciality, settings.Deleted, responsabilityCenterCode, specialityCodes, dossierSpecialiteId)
        {
            m_includeVersionFiche = settings.IncludeVersion;
            m_includeData = settings.IncludeData;
            m_limitToCurrentSpecialityCode = settings.LimitToCurrentSpecialityCode;
            m_limitToCurrentFormSelection = settings.LimitToCurrentFormSelection;
            m_skipResult = settings.SkipResult;
            m_includeAnnotation = settings.IncludeAnnotation;
        }

        /// <summary>
        /// Does not chain: every field is set here from settings. Only m_typeDocumentCodes names
        /// the target, and FormIds, FormParameterIds and ModelName stay null.
        /// </summary>
        public FormQuery(string[] typeDocumentCodes, Condition clause, QueryLoadSettings settings, IEnumerable<SortedField> sortedFields, 
            string responsabilityCenterCode, string[] specialityCodes, Guid? dossierSpecialiteId)
        {
            m_source = settings.Source;
            m_clause = clause;
            m_maxResult = settings.MaxResult;
            m_skipResult = settings.SkipResult;
            m_sortedFields = sortedFields;
            m_limitToCurrentSpeciality = settings.LimitToCurrentSpeciality;
            m_deleted = settings.Deleted;
            m_typeDocumentCodes = typeDocumentCodes;
            m_includeData = settings.IncludeData;
            m_limitToCurrentSpecialityCode = settings.LimitToCurrentSpecialityCode;
            m_limitToCurrentFormSelection = settings.LimitToCurrentFormSelection;
            m_includeVersionFiche = settings.IncludeVersion;
            m_includeAnnotation = settings.IncludeAnnotation; 
            m_responsabilityCenterCode = responsabilityCenterCode;
            m_dossierSpecialiteId = dossierSpecialiteId;
            m_specialityCodes = specialityCodes;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Nom du modèle sur lequel porte la requête. Ce nom peut être null si la requête porte sur plusieurs modèles.
        /// </summary>
        public string ModelName
        {
            get { return m_modelName; }
        }
        /// <summary>
        /// Codes des types de document sur lesquels porte la requête. Ce paramètre peut être null
        /// </summary>
        public string[] TypeDocumentCodes
        {
            get { return m_typeDocumentCodes; }
        }
        /// <summary>
        /// Les formulaires sur lesquels porte la requête.
        /// </summary>
        public Guid[] FormIds
        {
            get { return m_formIds; }
            // Replaces the target ids after construction. ModelName and FormParameterIds are not
            // updated to match.
            set { m_formIds = value; }
        }
        /// <summary>
        /// Les formulaires sur lesquels porte la requête.
        /// </summary>
        public Guid[] FormParameterIds
        {
            get { return m_formParameterIds; }
        }

        /// <summary>
        /// Les conditions de recherche.
        /// </summary>
        public Condition Clause
        {
            get { return m_clause; }
        }
        /// <summary>
        /// Nombre de résultats à éviter
        /// </summary>
        public int? SkipResult
        {
            // Null unless the query was built with QueryLoadSettings or type codes.
            get { return m_skipResult; }
        }
        /// <summary>
        /// Nombre maximum de résultats.
        /// </summary>
        public int? MaxResult
        {
            get { return m_maxResult; }
        }
        /// <summary>
        /// Les champs du tri des résultats.
        /// </summary>
        public IEnumerable<SortedField> SortedFields
        {
            get { return m_sortedFields; }
        }
        /// <summary>
        /// La source de la requête.
        /// </summary>
        public FormQuerySource Source
        {
            get { return m_source; }
        }
        /// <summary>
        /// Indique que la requête doit utiliser le filtre de spécialité courant du poste.
        /// </summary>
        public bool LimitToCurrentSpeciality
        {
            get { return m_limitToCurrentSpeciality; }
        }
        /// <summary>
        /// Indique que la requête doit utiliser le filtre de spécialité courant du poste.
        /// </summary>
        public bool LimitToCurrentSpecialityCode
        {
            get { return m_limitToCurrentSpecialityCode; }
        }
        /// <summary>
        /// Indique que la requête doit utiliser le filtre actuel du car.
        /// </summary>
        public bool LimitToCurrentFormSelection
        {
            get { return m_limitToCurrentFormSelection; }
        }
        /// <summary>
        /// Indique que la requête doit utiliser le filtre Deleted.
        /// </summary>
        public bool? Deleted
        {
            get { return m_deleted; }
        }
        /// <summary>
        /// Indique que la requête doit récupérer les données.
        /// </summary>
        public bool? IncludeData
        {
            get { return m_includeData; }
        }
        /// <summary>
        /// Backed by m_includeVersionFiche; null unless the query was built with QueryLoadSettings
        /// or type codes.
        /// </summary>
        public bool? IncludeVersion
        {
            get { return m_includeVersionFiche; }
        }

        /// <summary>
        /// Null unless the query was built with QueryLoadSettings or type codes.
        /// </summary>
        public bool? IncludeAnnotation
        {
            get { return m_includeAnnotation; }
        }

        /// <summary>
        /// Stored as passed by every constructor and never checked here.
        /// </summary>
        public string ResponsabilityCenterCode
        {
            get { return m_responsabilityCenterCode; }
        }
        public string[] SpecialityCodes
        {
            get { return m_specialityCodes; }
        }

        public Guid? DossierSpecialiteId
        {
            get { return m_dossierSpecialiteId; }
        }

        /// <summary>
        /// Le FormulaireSelection utilisé dans la requête.
        /// </summary>
        public Guid? FormulaireSelectionId { get; set; }

        #endregion
       
    }
}
