/*
 * Collects the views, statements, nomenclatures, models, filters, events and other entities to
 * register across forms, each in its own list kept in first-added order. Each Add method appends
 * only when its list does not already contain the item, and returns whether it did, so an entity
 * met several times is recorded once. The lists are created empty in the constructor and exposed
 * as the same live instances through properties. RegistrationMode is a plain setting carried
 * alongside them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Forms.Module.Common.Entities
{
	/// <summary>
	/// Regroup all the registered element accross all forms.
	/// </summary>
	public sealed class RegistrationContext
    {
        #region Fields

        /// <summary>
        /// Fields are readonly: each list is created once in the constructor and never replaced, so
        /// references taken from the properties stay valid for the object's lifetime.
        /// </summary>
        private readonly List<View> m_registeredViews;
        private readonly List<View> m_editionViews;
        private readonly List<ShowViewStatement> m_showViewStatements;
        private readonly List<Nomenclature> m_nomenclatures;
        private readonly List<Model> m_models;
        private readonly List<Expression> m_filters;
        private readonly List<View> m_childFichesByView;
        private readonly List<FormSelectionModuleParameter> m_childFichesByParameter;
        private readonly List<InsertFunctionCallStatement> m_insertFunctionCallStatements;
        private readonly List<Event> m_events;
        private readonly List<PostMessageHandlerFunction> m_postMessages;
        private readonly List<CreateFicheInContainerStatement> m_CreateFicheInContainerStatements;
        private readonly List<ChildFormContainerElement> m_childFormContainerElements;
        /// <summary>
        /// Ids are kept as Guids, so duplicates are detected by value rather than by object
        /// identity.
        /// </summary>
        private readonly List<Guid> m_overloadedFormActions;
        private readonly List<Guid> m_onFormActionExecutedFunctions;

        #endregion

        public RegistrationContext()
        {
            // Every list starts empty here, so no property ever returns null and the Add methods
            // need no null checks.
            this.m_registeredViews = new List<View>();
            this.m_editionViews = new List<View>();
            this.m_showViewStatements = new List<ShowViewStatement>();
            this.m_nomenclatures = new List<Nomenclature>();
            this.m_models = new List<Model>();
            this.m_filters = new List<Expression>();
            this.m_childFichesByView = new List<View>();
            this.m_childFichesByParameter = new List<FormSelectionModuleParameter>();
            this.m_insertFunctionCallStatements = new List<InsertFunctionCallStatement>();
            this.m_events = new List<Event>();
            this.m_postMessages = new List<PostMessageHandlerFunction>();
            this.m_CreateFicheInContainerStatements = new List<CreateFicheInContainerStatement>();
            this.m_childFormContainerElements = new List<ChildFormContainerElement>();
            this.m_overloadedFormActions = new List<Guid>();
            this.m_onFormActionExecutedFunctions = new List<Guid>();
        }

        #region Properties

        /// <summary>
        /// Specifies all the registered views.
        /// </summary>
        public List<View> RegisteredViews
        {
            // Returns the live list, not a copy, so items added through it skip the duplicate
            // check the Add methods perform; the same holds for every list property below.
            get { return m_registeredViews; }
        }

        /// <summary>
        /// Specifies all the registered views in edition mode.
        /// </summary>
        public List<View> EditViews
        {
            get { return m_editionViews; }
        }

        /// <summary>
        /// Specifies all the registered ShowViewStatements.
        /// </summary>
        public List<ShowViewStatement> ShowViewStatements
        {
            get { return m_showViewStatements; }
        }

        /// <summary>
        /// Specifies all the registered nomenclatures.
        /// </summary>
        public List<Nomenclature> Nomenclatures
        {
            get { return m_nomenclatures; }
        }

        /// <summary>
        /// Specifies all the registered models.
        /// </summary>
        public List<Model> Models
        {
            get { return m_models; }
        }

        /// <summary>
        /// Specifies all the registered filters.
        /// </summary>
        public List<Expression> Filters
        {
            get { return m_filters; }
        }

        /// <summary>
        /// Specifies all the registered child form elements.
        /// </summary>
        public List<View> ChildFichesByView
        {
            // Filled by AddChildFicheByView and kept apart from RegisteredViews and EditViews, so
            // one View may appear in several of these lists.
            get { return m_childFichesByView; }
        }

        public List<FormSelectionModuleParameter> ChildFichesByParameter
        {
            // Filled by AddChildFicheByParameter.
            get { return m_childFichesByParameter; }
        }

        public List<InsertFunctionCallStatement> InsertFunctionCallStatements
        {
            get { return m_insertFunctionCallStatements; }
        }

        public List<Event> Events
        {
            get { return m_events; }
        }

        public List<PostMessageHandlerFunction> PostMessages
        {
            get { return m_postMessages; }
        }

        public List<ChildFormContainerElement> ChildFormContainerElements
        {
            // Filled by AddSubForms.
            get { return m_childFormContainerElements; }
        }

        public List<CreateFicheInContainerStatement> CreateFicheInContainerStatements
        {
            get { return m_CreateFicheInContainerStatements; }
        }

        public List<Guid> OverloadedFormActions
        {
            get { return m_overloadedFormActions; }
        }

        /// <summary>
        /// Liste des ids de fonctions onFormActionExecutedFunctions trouvées sur les vues
        /// </summary>
        public List<Guid> OnFormActionExecutedFunctions
        {
            get { return this.m_onFormActionExecutedFunctions; }
        }

        /// <summary>
        /// No value is set here, so it holds the enum's default (numeric 0) until assigned.
        /// </summary>
        public RegistrationMode RegistrationMode { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Adds a container to ChildFormContainerElements unless it is already present; true means
        /// it was added, false means it was a duplicate. Duplicates are judged by Equals through
        /// List.Contains, which scans the whole list, so each add takes time proportional to the
        /// list length.
        /// </summary>
        public bool AddSubForms(ChildFormContainerElement f)
        {
            if (!this.m_childFormContainerElements.Contains(f))
            {
                this.m_childFormContainerElements.Add(f);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same add-once rule for PostMessages.
        /// </summary>
        public bool AddPostMessage(PostMessageHandlerFunction f)
        {
            if (!this.m_postMessages.Contains(f))
            {
                this.m_postMessages.Add(f);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same add-once rule for Events.
        /// </summary>
        public bool AddEvent(Event e)
        {
            if (!this.m_events.Contains(e))
            {
                this.m_events.Add(e);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds an action id once; adding an equal Guid again returns false.
        /// </summary>
        public bool AddOverloadedFormAction(Guid guid)
        {
            if (!this.m_overloadedFormActions.Contains(guid))
            {
                this.m_overloadedFormActions.Add(guid);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds a function id to OnFormActionExecutedFunctions once, with the same true or false
        /// result.
        /// </summary>
        public bool AddOnFormActionExecutedFunction(Guid guid)
        {
            if (!this.m_onFormActionExecutedFunctions.Contains(guid))
            {
                this.m_onFormActionExecutedFunctions.Add(guid);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Views for display and for edition are tracked separately; registering a View here does
        /// not add it to EditViews.
        /// </summary>
        public bool AddRegisteredView(View view)
        {
            if (!this.m_registeredViews.Contains(view))
            {
                this.m_registeredViews.Add(view);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same add-once rule for EditViews.
        /// </summary>
        public bool AddEditView(View view)
        {
            if (!this.m_editionViews.Contains(view))
            {
                this.m_editionViews.Add(view);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same add-once rule for CreateFicheInContainerStatements.
        /// </summary>
        public bool AddCreateFicheInContainerStatement(CreateFicheInContainerStatement statement)
        {
            if (!this.m_CreateFicheInContainerStatements.Contains(statement))
            {
                this.m_CreateFicheInContainerStatements.Add(statement);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same add-once rule for ShowViewStatements.
        /// </summary>
        public bool AddShowViewStatement(ShowViewStatement showViewStatement)
        {
            if (!this.m_showViewStatements.Contains(showViewStatement))
            {
                this.m_showViewStatements.Add(showViewStatement);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same add-once rule for InsertFunctionCallStatements.
        /// </summary>
        public bool AddInsertFunctionCallStatement(InsertFunctionCallStatement insertFunctionCallStatement)
        {
            if (!this.m_insertFunctionCallStatements.Contains(insertFunctionCallStatement))
            {
                this.m_insertFunctionCallStatements.Add(insertFunctionCallStatement);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same add-once rule for Nomenclatures.
        /// </summary>
        public bool AddNomenclature(Nomenclature nomenclature)
        {
            if (!this.m_nomenclatures.Contains(nomenclature))
            {
                this.m_nomenclatures.Add(nomenclature);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same add-once rule for Models.
        /// </summary>
        public bool AddModel(Model model)
        {
            if (!this.m_models.Contains(model))
            {
                this.m_models.Add(model);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same add-once rule for Filters; two distinct Expression objects count as duplicates only
        /// if their Equals says so.
        /// </summary>
        public bool AddFilter(Expression filter)
        {
            if (!this.m_filters.Contains(filter))
            {
                this.m_filters.Add(filter);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same add-once rule for ChildFichesByView.
        /// </summary>
        public bool AddChildFicheByView(View view)
        {
            if (!this.m_childFichesByView.Contains(view))
            {
                this.m_childFichesByView.Add(view);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same add-once rule for ChildFichesByParameter.
        /// </summary>
        public bool AddChildFicheByParameter(FormSelectionModuleParameter parameter)
        {
            if (!this.m_childFichesByParameter.Contains(parameter))
            {
                this.m_childFichesByParameter.Add(parameter);
                return true;
            }

            return false;
        }

        #endregion
    }
}
