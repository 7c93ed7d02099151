
/*
 * Implements a type switch over the entity model by overloading Get once per entity type and
 * returning a result of type T. Each overload other than Get(Entity) casts its argument to a more
 * general entity type and calls that type's overload, so a call climbs a fixed chain of overloads
 * and, if nothing on the way is overridden, ends at Get(Entity), which returns default(T). A
 * derived class picks results by overriding only the overloads it cares about. An override on a
 * general type such as Get(Statement) or Get(Expression) also answers for every more specific
 * overload whose chain passes through it, unless that overload is overridden itself. The compiler
 * chooses the overload from the argument's static type, so the entity must be passed typed as its
 * concrete class for a specific override to run; no state is kept between calls.
 */
namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Classe EntitySwitchBase
    /// </summary>
    /// <typeparam name="T">Le type du retour</typeparam>
    public abstract class EntitySwitchBase<T> : IEntitySwitch<T>
    {
        /// <summary>
        /// Déclenche le méchanisme du switch de l'entité
        /// </summary>
        /// <param name="entity"> objet déclenchant le switch </param>
        /// <returns> objet de type T </returns>
        public T Get(Entity entity)
        {
            // Every forwarding chain ends here. The entity is ignored, including a null one, and
            // default(T) is returned: null for reference types, 0 for numeric types, false for
            // bool. The method is not virtual, so the chains in this class always bind to this
            // body. Declaring a new Get(Entity) in a derived class leaves what they return
            // unchanged, so a common fallback must come from overriding intermediate overloads.
            // For example, with T = string, an unhandled Form goes Form, Document, ModuleItem,
            // Entity and returns null.
            return default(T);
        }

        /// <summary>
        /// Translated strings go straight to the Entity fallback, so without an override here they
        /// yield default(T).
        /// </summary>
        public virtual T Get(TranslatedString entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Translated rich text forwards to Get(Entity), not to Get(TranslatedString), so an
        /// override for translated strings does not cover it.
        /// </summary>
        public virtual T Get(TranslatedRichText entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Rich text also goes straight to Get(Entity); it is not part of the inline chain below.
        /// </summary>
        public virtual T Get(RichText entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Shared step for runs and line breaks. Overriding this one overload handles every inline
        /// item that is not overridden more specifically.
        /// </summary>
        public virtual T Get(RichTextInline entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// A run that is not overridden takes two steps to its result: RichTextRun, then
        /// RichTextInline, then Entity.
        /// </summary>
        public virtual T Get(RichTextRun entity)
        {
            return this.Get((RichTextInline)entity);
        }

        public virtual T Get(RichTextLineBreak entity)
        {
            return this.Get((RichTextInline)entity);
        }

        /// <summary>
        /// Shared step for Document, Nomenclature, Letter, Image and Event, and through Document
        /// also for Page, Form and Insert. Overriding it gives a common result to all of them.
        /// </summary>
        public virtual T Get(ModuleItem entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Shared step for Module and Folder. Module items do not pass through here; they go
        /// through Get(ModuleItem).
        /// </summary>
        public virtual T Get(ModuleItemContainer entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// A module climbs to Get(ModuleItemContainer) and then to Get(Entity), so a Folder
        /// override does not affect it.
        /// </summary>
        public virtual T Get(Module entity)
        {
            return this.Get((ModuleItemContainer)entity);
        }

        /// <summary>
        /// Module references go straight to Get(Entity), not through Get(Module), so handling a
        /// module does not handle a reference to one.
        /// </summary>
        public virtual T Get(ModuleReference entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Shared step for ExternalLibrary and ExternalResource. An override here covers both
        /// unless either is overridden.
        /// </summary>
        public virtual T Get(ExternalFile entity)
        {
            return this.Get((Entity)entity);
        }

        public virtual T Get(ExternalLibrary entity)
        {
            return this.Get((ExternalFile)entity);
        }

        public virtual T Get(ExternalResource entity)
        {
            return this.Get((ExternalFile)entity);
        }

        /// <summary>
        /// Shared step for the form selection, file and text parameter overloads that follow.
        /// </summary>
        public virtual T Get(ModuleParameter entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Chain of one step into Get(ModuleParameter), then Get(Entity). The file and text
        /// parameter overloads below follow the same path.
        /// </summary>
        public virtual T Get(FormSelectionModuleParameter entity)
        {
            return this.Get((ModuleParameter)entity);
        }

        public virtual T Get(FileModuleParameter entity)
        {
            return this.Get((ModuleParameter)entity);
        }

        public virtual T Get(TextModuleParameter entity)
        {
            return this.Get((ModuleParameter)entity);
        }

        /// <summary>
        /// Folder shares the container step with Module, so both reach the same result when only
        /// Get(ModuleItemContainer) is overridden.
        /// </summary>
        public virtual T Get(Folder entity)
        {
            return this.Get((ModuleItemContainer)entity);
        }

        /// <summary>
        /// Shared step for Page, Form and Insert. From here the call continues to Get(ModuleItem)
        /// and then Get(Entity).
        /// </summary>
        public virtual T Get(Document entity)
        {
            return this.Get((ModuleItem)entity);
        }

        /// <summary>
        /// Page takes three steps when nothing is overridden: Document, ModuleItem, Entity. Form
        /// and Insert below follow the same route.
        /// </summary>
        public virtual T Get(Page entity)
        {
            return this.Get((Document)entity);
        }

        public virtual T Get(Form entity)
        {
            return this.Get((Document)entity);
        }

        public virtual T Get(Insert entity)
        {
            return this.Get((Document)entity);
        }

        /// <summary>
        /// An insert reference forwards to Get(Entity), not to Get(Insert), so it is unaffected by
        /// overrides on inserts or documents.
        /// </summary>
        public virtual T Get(InsertReference entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Nomenclature joins the module item chain directly and does not pass through
        /// Get(Document).
        /// </summary>
        public virtual T Get(Nomenclature entity)
        {
            return this.Get((ModuleItem)entity);
        }

        /// <summary>
        /// Nomenclature items go to Get(Entity), not through Get(Nomenclature); the two need
        /// separate overrides.
        /// </summary>
        public virtual T Get(NomenclatureItem entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Letters and images, like nomenclatures, step straight into Get(ModuleItem).
        /// </summary>
        public virtual T Get(Letter entity)
        {
            return this.Get((ModuleItem)entity);
        }

        public virtual T Get(Image entity)
        {
            return this.Get((ModuleItem)entity);
        }

        /// <summary>
        /// Shared step for Model and ModelFieldGroup. Overriding it answers for both unless either
        /// has its own override.
        /// </summary>
        public virtual T Get(ModelFieldContainer entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Validation rules have no intermediate step; without an override they yield default(T).
        /// </summary>
        public virtual T Get(ValidationRule entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// A model climbs to Get(ModelFieldContainer) and then to Get(Entity).
        /// </summary>
        public virtual T Get(Model entity)
        {
            return this.Get((ModelFieldContainer)entity);
        }

        /// <summary>
        /// Model references and nomenclature references go directly to Get(Entity) and do not share
        /// a path with Get(Model) or Get(Nomenclature).
        /// </summary>
        public virtual T Get(ModelReference entity)
        {
            return this.Get((Entity)entity);
        }

        public virtual T Get(NomenclatureReference entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Patient context values go straight to the Entity fallback.
        /// </summary>
        public virtual T Get(PatientContextValue entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Shared step for diagnostic and procedure activities.
        /// </summary>
        public virtual T Get(PatientActivity entity)
        {
            return this.Get((Entity)entity);
        }

        public virtual T Get(DiagnosticPatientActivity entity)
        {
            return this.Get((PatientActivity)entity);
        }

        public virtual T Get(ProcedurePatientActivity entity)
        {
            return this.Get((PatientActivity)entity);
        }

        /// <summary>
        /// Top of a two-level chain: the allergy overloads pass through
        /// Get(AllergieBasePatientAntecedent), the four diagnostic ones through
        /// Get(DiagnosticBasePatientAntecedent), and the risk factor one comes here directly.
        /// </summary>
        public virtual T Get(PatientAntecedent entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Middle step shared by the two allergy overloads that follow.
        /// </summary>
        public virtual T Get(AllergieBasePatientAntecedent entity)
        {
            return this.Get((PatientAntecedent)entity);
        }

        /// <summary>
        /// Worked path: a drug allergy goes to Get(AllergieBasePatientAntecedent), then
        /// Get(PatientAntecedent), then Get(Entity). With T = int and nothing overridden, the
        /// result is 0.
        /// </summary>
        public virtual T Get(AllergieMedicamenteusePatientAntecedent entity)
        {
            return this.Get((AllergieBasePatientAntecedent)entity);
        }

        public virtual T Get(AllergieNonMedicamenteusePatientAntecedent entity)
        {
            return this.Get((AllergieBasePatientAntecedent)entity);
        }

        /// <summary>
        /// Middle step shared by the surgical, gyneco-obstetric, medical and family overloads
        /// below.
        /// </summary>
        public virtual T Get(DiagnosticBasePatientAntecedent entity)
        {
            return this.Get((PatientAntecedent)entity);
        }

        public virtual T Get(ChirurgicalPatientAntecedent entity)
        {
            return this.Get((DiagnosticBasePatientAntecedent)entity);
        }

        public virtual T Get(GynecoObstetriquePatientAntecedent entity)
        {
            return this.Get((DiagnosticBasePatientAntecedent)entity);
        }

        public virtual T Get(MedicalPatientAntecedent entity)
        {
            return this.Get((DiagnosticBasePatientAntecedent)entity);
        }

        public virtual T Get(FamilialPatientAntecedent entity)
        {
            return this.Get((DiagnosticBasePatientAntecedent)entity);
        }

        /// <summary>
        /// Risk factors skip both middle steps and go straight to Get(PatientAntecedent), so an
        /// override on either base step does not reach them.
        /// </summary>
        public virtual T Get(FacteurRisquePatientAntecedent entity)
        {
            return this.Get((PatientAntecedent)entity);
        }

        /// <summary>
        /// Shared step for the string, boolean, practician, multiple insert, rich text and image
        /// bookmark overloads that follow.
        /// </summary>
        public virtual T Get(ModelBookmark entity)
        {
            return this.Get((Entity)entity);
        }

        public virtual T Get(StringModelBookmark entity)
        {
            return this.Get((ModelBookmark)entity);
        }

        public virtual T Get(BooleanModelBookmark entity)
        {
            return this.Get((ModelBookmark)entity);
        }

        public virtual T Get(PracticianModelBookmark entity)
        {
            return this.Get((ModelBookmark)entity);
        }

        public virtual T Get(MultipleInsertModelBookmark entity)
        {
            return this.Get((ModelBookmark)entity);
        }

        public virtual T Get(RichTextModelBookmark entity)
        {
            return this.Get((ModelBookmark)entity);
        }

        /// <summary>
        /// The image bookmark follows the bookmark chain; it does not pass through Get(Image) or
        /// Get(ImageElement).
        /// </summary>
        public virtual T Get(ImageModelBookmark entity)
        {
            return this.Get((ModelBookmark)entity);
        }

        /// <summary>
        /// A field group joins Model in the container chain, so a Get(ModelFieldContainer) override
        /// covers both.
        /// </summary>
        public virtual T Get(ModelFieldGroup entity)
        {
            return this.Get((ModelFieldContainer)entity);
        }

        /// <summary>
        /// Function groups go to Get(Entity), not through Get(Function).
        /// </summary>
        public virtual T Get(FunctionGroup entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Shared step for every typed field, for the insert and computed fields through their own
        /// middle steps, and for TimeLineField and TableField. Overriding it catches all of these
        /// that are not overridden themselves.
        /// </summary>
        public virtual T Get(ModelField entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// A field reference goes straight to Get(Entity), not through Get(ModelField), so field
        /// handlers do not cover references.
        /// </summary>
        public virtual T Get(ModelFieldReference entity)
        {
            return this.Get((Entity)entity);
        }

        public virtual T Get(FileModelField entity)
        {
            return this.Get((ModelField)entity);
        }

        public virtual T Get(StringModelField entity)
        {
            return this.Get((ModelField)entity);
        }

        public virtual T Get(RichTextModelField entity)
        {
            return this.Get((ModelField)entity);
        }

        public virtual T Get(IntegerModelField entity)
        {
            return this.Get((ModelField)entity);
        }

        public virtual T Get(RealModelField entity)
        {
            return this.Get((ModelField)entity);
        }

        public virtual T Get(DateModelField entity)
        {
            return this.Get((ModelField)entity);
        }

        public virtual T Get(DurationModelField entity)
        {
            return this.Get((ModelField)entity);
        }

        public virtual T Get(BooleanModelField entity)
        {
            return this.Get((ModelField)entity);
        }

        /// <summary>
        /// Nomenclature fields use the field chain and do not reach Get(Nomenclature).
        /// </summary>
        public virtual T Get(NomenclatureModelField entity)
        {
            return this.Get((ModelField)entity);
        }

        public virtual T Get(IntegerReferenceModelField entity)
        {
            return this.Get((ModelField)entity);
        }

        /// <summary>
        /// Middle step shared by single and multiple insert fields before Get(ModelField).
        /// </summary>
        public virtual T Get(InsertModelField entity)
        {
            return this.Get((ModelField)entity);
        }

        public virtual T Get(SingleInsertModelField entity)
        {
            return this.Get((InsertModelField)entity);
        }

        public virtual T Get(MultipleInsertModelField entity)
        {
            return this.Get((InsertModelField)entity);
        }

        /// <summary>
        /// Middle step shared by the six computed field overloads below.
        /// </summary>
        public virtual T Get(ComputedModelField entity)
        {
            return this.Get((ModelField)entity);
        }

        /// <summary>
        /// Worked path: with T = string, a computed integer field goes ComputedModelField,
        /// ModelField, Entity and returns null. If only Get(ModelField) is overridden, that
        /// override's value comes back unchanged through each step.
        /// </summary>
        public virtual T Get(ComputedIntegerModelField entity)
        {
            return this.Get((ComputedModelField)entity);
        }

        public virtual T Get(ComputedStringModelField entity)
        {
            return this.Get((ComputedModelField)entity);
        }

        public virtual T Get(ComputedRealModelField entity)
        {
            return this.Get((ComputedModelField)entity);
        }

        public virtual T Get(ComputedDateModelField entity)
        {
            return this.Get((ComputedModelField)entity);
        }

        public virtual T Get(ComputedDurationModelField entity)
        {
            return this.Get((ComputedModelField)entity);
        }

        public virtual T Get(ComputedBooleanModelField entity)
        {
            return this.Get((ComputedModelField)entity);
        }

        /// <summary>
        /// Events join the module item chain and do not pass through Get(Function) or
        /// Get(EventHandlerFunction).
        /// </summary>
        public virtual T Get(Event entity)
        {
            return this.Get((ModuleItem)entity);
        }

        /// <summary>
        /// Shared root for the local function family, through Get(DefaultLocalFunction), and for
        /// remote functions.
        /// </summary>
        public virtual T Get(Function entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Middle step shared by local functions, form action functions and action-executed
        /// functions.
        /// </summary>
        public virtual T Get(DefaultLocalFunction entity)
        {
            return this.Get((Function)entity);
        }

        /// <summary>
        /// A local function takes three steps without overrides: DefaultLocalFunction, Function,
        /// Entity.
        /// </summary>
        public virtual T Get(LocalFunction entity)
        {
            return this.Get((DefaultLocalFunction)entity);
        }

        public virtual T Get(FormActionFunction entity)
        {
            return this.Get((DefaultLocalFunction)entity);
        }

        public virtual T Get(OnFormActionExecutedFunction entity)
        {
            return this.Get((DefaultLocalFunction)entity);
        }

        /// <summary>
        /// Remote functions skip Get(DefaultLocalFunction) and go directly to Get(Function).
        /// </summary>
        public virtual T Get(RemoteFunction entity)
        {
            return this.Get((Function)entity);
        }

        /// <summary>
        /// Event handler functions go to Get(Entity), not through Get(Function), so a Function
        /// override does not reach them.
        /// </summary>
        public virtual T Get(EventHandlerFunction entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Post-message handler functions also bypass Get(Function) and land on the Entity
        /// fallback.
        /// </summary>
        public virtual T Get(PostMessageHandlerFunction entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Shared step for the seven typed parameter overloads that follow.
        /// </summary>
        public virtual T Get(FunctionParameter entity)
        {
            return this.Get((Entity)entity);
        }

        public virtual T Get(IntParameter entity)
        {
            return this.Get((FunctionParameter)entity);
        }

        public virtual T Get(StringParameter entity)
        {
            return this.Get((FunctionParameter)entity);
        }

        public virtual T Get(BooleanParameter entity)
        {
            return this.Get((FunctionParameter)entity);
        }

        public virtual T Get(NomenclatureParameter entity)
        {
            return this.Get((FunctionParameter)entity);
        }

        public virtual T Get(RealParameter entity)
        {
            return this.Get((FunctionParameter)entity);
        }

        public virtual T Get(DateParameter entity)
        {
            return this.Get((FunctionParameter)entity);
        }

        public virtual T Get(DurationParameter entity)
        {
            return this.Get((FunctionParameter)entity);
        }

        /// <summary>
        /// Function calls, their parameters and key event calls each go straight to Get(Entity).
        /// </summary>
        public virtual T Get(FunctionCall entity)
        {
            return this.Get((Entity)entity);
        }

        public virtual T Get(FunctionCallParameter entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Key event calls do not pass through Get(FunctionCall), so handling function calls does
        /// not handle them.
        /// </summary>
        public virtual T Get(KeyEventFunctionCall entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Shared step for the six typed variable overloads that follow.
        /// </summary>
        public virtual T Get(FunctionVariable entity)
        {
            return this.Get((Entity)entity);
        }

        public virtual T Get(IntVariable entity)
        {
            return this.Get((FunctionVariable)entity);
        }

        public virtual T Get(StringVariable entity)
        {
            return this.Get((FunctionVariable)entity);
        }

        public virtual T Get(BooleanVariable entity)
        {
            return this.Get((FunctionVariable)entity);
        }

        public virtual T Get(RealVariable entity)
        {
            return this.Get((FunctionVariable)entity);
        }

        public virtual T Get(DateVariable entity)
        {
            return this.Get((FunctionVariable)entity);
        }

        public virtual T Get(DurationVariable entity)
        {
            return this.Get((FunctionVariable)entity);
        }

        /// <summary>
        /// Shared step for PostMessageParameter, OpenEasilyUrlParameter and ChildFicheParameter,
        /// which sit among the statement overloads but do not pass through Get(Statement).
        /// </summary>
        public virtual T Get(DefaultStatementParameter entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Shared step for most statement overloads in this class, including the web service calls
        /// through Get(CallWebService). Overriding it gives one result to every statement that is
        /// not overridden itself.
        /// </summary>
        public virtual T Get(Statement entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// A statement list goes to Get(Entity), not to Get(Statement), so statement handlers do
        /// not apply to the list.
        /// </summary>
        public virtual T Get(StatementList entity)
        {
            return this.Get((Entity)entity);
        }

        public virtual T Get(RaiseEventStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(RaisePostMessageStatement entity)
        {
            return this.Get((Statement)entity);
        }

        /// <summary>
        /// Post-message parameters take the statement parameter chain, not the statement chain.
        /// </summary>
        public virtual T Get(PostMessageParameter entity)
        {
            return this.Get((DefaultStatementParameter)entity);
        }

        /// <summary>
        /// The insert, field-value, focus, nomenclature and file statements from here on each
        /// forward directly to Get(Statement).
        /// </summary>
        public virtual T Get(DeleteInsertStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(SetModelFieldValueStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(SetFocusStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(SelectFirstNomenclatureItemStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(OpenFileStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(FunctionCallStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(JavascriptCallStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(InsertFunctionCallStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(OpenUrlStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(OpenEasilyUrlStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(OpenEasilyModuleStatement entity)
        {
            return this.Get((Statement)entity);
        }

        /// <summary>
        /// Another statement parameter; it reaches Get(Entity) through
        /// Get(DefaultStatementParameter) only.
        /// </summary>
        public virtual T Get(OpenEasilyUrlParameter entity)
        {
            return this.Get((DefaultStatementParameter)entity);
        }

        public virtual T Get(SaveStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(ExecuteFormActionStatement entity)
        {
            return this.Get((Statement)entity);
        }

        /// <summary>
        /// Middle step shared by the four web service call overloads below, before Get(Statement).
        /// </summary>
        public virtual T Get(CallWebService entity)
        {
            return this.Get((Statement)entity);
        }

        /// <summary>
        /// Worked path: this call goes CallWebService, Statement, Entity; an override of
        /// Get(CallWebService) covers it and its three siblings together.
        /// </summary>
        public virtual T Get(CallKelimWebService entity)
        {
            return this.Get((CallWebService)entity);
        }

        public virtual T Get(CallSynapseWebService entity)
        {
            return this.Get((CallWebService)entity);
        }

        public virtual T Get(GetSynapseWebService entity)
        {
            return this.Get((CallWebService)entity);
        }

        public virtual T Get(CallFrancePCIWebService entity)
        {
            return this.Get((CallWebService)entity);
        }

        public virtual T Get(OpenLetterStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(OpenChildFicheStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(OpenPageStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(OpenChildFicheByFormIdStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(CreateFicheInContainerStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(DeleteFicheStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(OpenChildFicheByParameterStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(OpenChildFicheByIdStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(OpenPdfFicheByIdStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(CreateNomenclatureItemStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(EditNomenclatureItemStatement entity)
        {
            return this.Get((Statement)entity);
        }

        /// <summary>
        /// Child fiche parameters share the statement parameter chain with the other two parameter
        /// kinds.
        /// </summary>
        public virtual T Get(ChildFicheParameter entity)
        {
            return this.Get((DefaultStatementParameter)entity);
        }

        public virtual T Get(SetFunctionVariableValueStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(ShowMessageStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(ShowLoadingStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(DeleteLoadingStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(ConfirmationPopupStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(AddInsertStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(EditInsertStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(SortInsertsStatement entity)
        {
            return this.Get((Statement)entity);
        }

        /// <summary>
        /// Insert edit views forward to Get(Entity), not to Get(Statement).
        /// </summary>
        public virtual T Get(InsertEditViews entity)
        {
            return this.Get((Entity)entity);
        }

        public virtual T Get(ShowViewStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(CloseViewStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(UploadFileStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(DownloadFileStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(DeleteFileStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(UploadBelvotixChildFileStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(DownloadBelvotixChildFileStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(DeleteBelvotixChildFileStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(PrintViewStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(PrintLetterOnServerStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(PrintMultiplesModelsStatement entity)
        {
            return this.Get((Statement)entity);
        }

        /// <summary>
        /// Insert field values go straight to the Entity fallback.
        /// </summary>
        public virtual T Get(InsertFieldValue entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Conditional, switch and while statements take one step into Get(Statement).
        /// </summary>
        public virtual T Get(ConditionalStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(SwitchStatement entity)
        {
            return this.Get((Statement)entity);
        }

        public virtual T Get(WhileStatement entity)
        {
            return this.Get((Statement)entity);
        }

        /// <summary>
        /// Case blocks go to Get(Entity), not to Get(Statement), and do not share a path with
        /// CaseBlockExpression.
        /// </summary>
        public virtual T Get(CaseBlock entity)
        {
            return this.Get((Entity)entity);
        }

        public virtual T Get(IFrameStatement entity)
        {
            return this.Get((Statement)entity);
        }

        /// <summary>
        /// Root step for view elements: the container elements, the containable elements and
        /// PanelElement all reach Get(Entity) through here.
        /// </summary>
        public virtual T Get(Element entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Middle step for View, scroll viewer, group, image, cell, tab, table header and data grid
        /// column elements.
        /// </summary>
        public virtual T Get(ContainerElement entity)
        {
            return this.Get((Element)entity);
        }

        public virtual T Get(View entity)
        {
            return this.Get((ContainerElement)entity);
        }

        /// <summary>
        /// Middle step for most controls, including every value source element through
        /// Get(ValueSourceElement).
        /// </summary>
        public virtual T Get(ContainableElement entity)
        {
            return this.Get((Element)entity);
        }

        public virtual T Get(GridElement entity)
        {
            return this.Get((ContainableElement)entity);
        }

        public virtual T Get(ScrollViewerElement entity)
        {
            return this.Get((ContainerElement)entity);
        }

        public virtual T Get(GroupElement entity)
        {
            return this.Get((ContainerElement)entity);
        }

        /// <summary>
        /// Panels go straight to Get(Element) and pass through neither container nor containable
        /// steps.
        /// </summary>
        public virtual T Get(PanelElement entity)
        {
            return this.Get((Element)entity);
        }

        /// <summary>
        /// Image elements follow the container chain and are unaffected by Get(Image), which
        /// belongs to the module item chain.
        /// </summary>
        public virtual T Get(ImageElement entity)
        {
            return this.Get((ContainerElement)entity);
        }

        /// <summary>
        /// Rows and columns go to Get(Entity), not through Get(Element), so element overrides do
        /// not cover them.
        /// </summary>
        public virtual T Get(RowElement entity)
        {
            return this.Get((Entity)entity);
        }

        public virtual T Get(ColumnElement entity)
        {
            return this.Get((Entity)entity);
        }

        public virtual T Get(CellElement entity)
        {
            return this.Get((ContainerElement)entity);
        }

        public virtual T Get(TabsElement entity)
        {
            return this.Get((ContainableElement)entity);
        }

        public virtual T Get(TabElement entity)
        {
            return this.Get((ContainerElement)entity);
        }

        public virtual T Get(LabelElement entity)
        {
            return this.Get((ContainableElement)entity);
        }

        public virtual T Get(ExpressionLabelElement entity)
        {
            return this.Get((ContainableElement)entity);
        }

        public virtual T Get(TooltipElement entity)
        {
            return this.Get((ContainableElement)entity);
        }

        public virtual T Get(MemoElement entity)
        {
            return this.Get((ContainableElement)entity);
        }

        public virtual T Get(ButtonElement entity)
        {
            return this.Get((ContainableElement)entity);
        }

        /// <summary>
        /// Middle step shared by the by-view and by-parameter variants below.
        /// </summary>
        public virtual T Get(OpenChildFicheElement entity)
        {
            return this.Get((ContainableElement)entity);
        }

        public virtual T Get(OpenChildFicheByViewElement entity)
        {
            return this.Get((OpenChildFicheElement)entity);
        }

        public virtual T Get(OpenChildFicheByParameterElement entity)
        {
            return this.Get((OpenChildFicheElement)entity);
        }

        public virtual T Get(NomenclatureDropDownListHelpElement entity)
        {
            return this.Get((ContainableElement)entity);
        }

        /// <summary>
        /// Middle step for single value sources, insert drop-down lists and the two editable
        /// drop-down lists.
        /// </summary>
        public virtual T Get(ValueSourceElement entity)
        {
            return this.Get((ContainableElement)entity);
        }

        /// <summary>
        /// Middle step for most input controls. Worked path: a photo viewer goes
        /// SingleValueSourceElement, ValueSourceElement, ContainableElement, Element, Entity, five
        /// forwards before default(T).
        /// </summary>
        public virtual T Get(SingleValueSourceElement entity)
        {
            return this.Get((ValueSourceElement)entity);
        }

        public virtual T Get(PhotoViewerElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        public virtual T Get(SingleLineTextBoxElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        public virtual T Get(NomenclaturePopupElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        public virtual T Get(MultipleLineTextBoxElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        public virtual T Get(MultipleLineRichTextBoxElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        public virtual T Get(DatePickerElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        public virtual T Get(MonthPickerElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        public virtual T Get(TimePickerElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        public virtual T Get(CheckboxElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        public virtual T Get(SliderElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        /// <summary>
        /// Middle step shared by DropDownListInsertElement and DropDownListAutocompleteElement.
        /// </summary>
        public virtual T Get(DropDownListInsertBaseElement entity)
        {
            return this.Get((ValueSourceElement)entity);
        }

        public virtual T Get(DropDownListInsertElement entity)
        {
            return this.Get((DropDownListInsertBaseElement)entity);
        }

        public virtual T Get(DropDownListAutocompleteElement entity)
        {
            return this.Get((DropDownListInsertBaseElement)entity);
        }

        /// <summary>
        /// The plain drop-down list takes the single value source chain, not
        /// Get(DropDownListInsertBaseElement).
        /// </summary>
        public virtual T Get(DropDownListElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        /// <summary>
        /// Both editable drop-down lists skip Get(SingleValueSourceElement) and step directly to
        /// Get(ValueSourceElement).
        /// </summary>
        public virtual T Get(EditableDropDownListElement entity)
        {
            return this.Get((ValueSourceElement)entity);
        }

        public virtual T Get(EditableDropDownListPracticianElement entity)
        {
            return this.Get((ValueSourceElement)entity);
        }

        public virtual T Get(HierarchicalDropDownListElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        public virtual T Get(DropDownListPracticianElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        public virtual T Get(DropDownListInterventionTypeElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        public virtual T Get(RadioGroupElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        public virtual T Get(ViewContainerElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        public virtual T Get(IFrameContainerElement entity)
        {
            return this.Get((ContainableElement)entity);
        }

        public virtual T Get(ChildFormContainerElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        public virtual T Get(SingleInsertElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        /// <summary>
        /// Middle step for the stack and tabs variants below. MultipleInsertTableElement does not
        /// pass through here.
        /// </summary>
        public virtual T Get(MultipleInsertElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        /// <summary>
        /// Insert views go straight to Get(Entity).
        /// </summary>
        public virtual T Get(InsertViews entity)
        {
            return this.Get((Entity)entity);
        }

        public virtual T Get(MultipleInsertStackElement entity)
        {
            return this.Get((MultipleInsertElement)entity);
        }

        public virtual T Get(MultipleInsertTabsElement entity)
        {
            return this.Get((MultipleInsertElement)entity);
        }

        /// <summary>
        /// The table variant skips Get(MultipleInsertElement), so an override there does not reach
        /// it.
        /// </summary>
        public virtual T Get(MultipleInsertTableElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        /// <summary>
        /// The table header follows the container chain, separate from its table.
        /// </summary>
        public virtual T Get(MultipleInsertTableHeaderElement entity)
        {
            return this.Get((ContainerElement)entity);
        }

        public virtual T Get(DataGridElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        public virtual T Get(DataGridColumnElement entity)
        {
            return this.Get((ContainerElement)entity);
        }

        /// <summary>
        /// Category charts take the single value source chain; their series and plot bands below go
        /// straight to Get(Entity).
        /// </summary>
        public virtual T Get(CategoryChartElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        public virtual T Get(CategoryChartSeriesElement entity)
        {
            return this.Get((Entity)entity);
        }

        public virtual T Get(CategoryChartPlotBandElement entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// XY charts go to Get(ContainableElement), skipping the value source steps used by
        /// category charts.
        /// </summary>
        public virtual T Get(XYChartElement entity)
        {
            return this.Get((ContainableElement)entity);
        }

        /// <summary>
        /// XY series and plot bands, like the category chart ones, go directly to Get(Entity).
        /// </summary>
        public virtual T Get(XYChartSeriesElement entity)
        {
            return this.Get((Entity)entity);
        }

        public virtual T Get(XYChartPlotBandElement entity)
        {
            return this.Get((Entity)entity);
        }

        public virtual T Get(ErrorSummaryElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        /// <summary>
        /// The timeline element uses the element chain, while TimeLineField below uses the model
        /// field chain.
        /// </summary>
        public virtual T Get(TimeLineElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        public virtual T Get(TimeLineField entity)
        {
            return this.Get((ModelField)entity);
        }

        /// <summary>
        /// The table element and TableField below split the same way: element chain for the
        /// control, model field chain for the field.
        /// </summary>
        public virtual T Get(TableElement entity)
        {
            return this.Get((SingleValueSourceElement)entity);
        }

        public virtual T Get(TableField entity)
        {
            return this.Get((ModelField)entity);
        }

        /// <summary>
        /// Shared step for ModelValueSource. This chain is separate from Get(ValueSourceElement),
        /// so an override on one does not affect the other.
        /// </summary>
        public virtual T Get(ValueSource entity)
        {
            return this.Get((Entity)entity);
        }

        public virtual T Get(ModelValueSource entity)
        {
            return this.Get((ValueSource)entity);
        }

        /// <summary>
        /// Shared step for the seven typed field value overloads below, all one step from here.
        /// </summary>
        public virtual T Get(ModelFieldValue entity)
        {
            return this.Get((Entity)entity);
        }

        public virtual T Get(StringModelFieldValue entity)
        {
            return this.Get((ModelFieldValue)entity);
        }

        public virtual T Get(IntegerModelFieldValue entity)
        {
            return this.Get((ModelFieldValue)entity);
        }

        public virtual T Get(RealModelFieldValue entity)
        {
            return this.Get((ModelFieldValue)entity);
        }

        public virtual T Get(DateModelFieldValue entity)
        {
            return this.Get((ModelFieldValue)entity);
        }

        public virtual T Get(DurationModelFieldValue entity)
        {
            return this.Get((ModelFieldValue)entity);
        }

        public virtual T Get(BooleanModelFieldValue entity)
        {
            return this.Get((ModelFieldValue)entity);
        }

        public virtual T Get(NomenclatureModelFieldValue entity)
        {
            return this.Get((ModelFieldValue)entity);
        }

        /// <summary>
        /// Root of the expression overloads: context, unary, binary and function expressions reach
        /// it through their own middle steps, while literals and several others come straight here.
        /// </summary>
        public virtual T Get(Expression entity)
        {
            return this.Get((Entity)entity);
        }

        /// <summary>
        /// Middle step for every context expression overload from here through
        /// Get(DocumentSelectionIdExpression).
        /// </summary>
        public virtual T Get(ContextExpression entity)
        {
            return this.Get((Expression)entity);
        }

        /// <summary>
        /// Each context expression takes two steps without overrides: ContextExpression, then
        /// Expression, then Entity.
        /// </summary>
        public virtual T Get(InPDFGenerationExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(SessionIdExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(SiteCodeExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(FicheIdExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(FicheIsNewExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(FicheIsChildExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(FicheParentIdExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(FicheDateCreationExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(FicheDateModificationExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(PatientIdExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(PatientFirstNameExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(PatientLastNameExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(PatientBirthdateExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(PatientSexeExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(PatientSituationExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(PatientIppExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(UserIdExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(UserFirstNameExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(UserLastNameExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(UserCompleteNameExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(UserTitleExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(UserFavoriteExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(ResponsabilityCenterCodeExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(ResponsabilityCenterNameExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(CurrentDateExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(CurrentDateTimeExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(CurrentTimeExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(InsertIndexExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(DialogModeExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(UploadedFileNameExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(FormulaireSelectionParametrageIsVisibleExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        public virtual T Get(DocumentSelectionIdExpression entity)
        {
            return this.Get((ContextExpression)entity);
        }

        /// <summary>
        /// Middle step for the conversion, part, negation, logarithm, exponential and counter
        /// expressions, and also for logical negation, length and case conversions further down.
        /// </summary>
        public virtual T Get(UnaryExpression entity)
        {
            return this.Get((Expression)entity);
        }

        /// <summary>
        /// Middle step for arithmetic, comparison, indexer, truncation, rounding and dot
        /// expressions, and for logical and, logical or and contains.
        /// </summary>
        public virtual T Get(BinaryExpression entity)
        {
            return this.Get((Expression)entity);
        }

        /// <summary>
        /// Middle step for the sum, product, average and concatenation expressions.
        /// </summary>
        public virtual T Get(FunctionExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(ToTimeStringExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(ToYearsExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(ToMonthsExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(ToDaysExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(ToHoursExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(ToMinutesExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(ToSecondsExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(ToHoursStringExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(ToMinutesStringExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(ToTotalDaysExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(ToTotalHoursExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(ToTotalMinutesExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(ToTotalSecondsExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(DatePartExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(HourPartExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(NegationExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(LogarithmExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(ExponentialExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(InsertItemCounterExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(GetLabelFromPracticianIdExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(AdditionExpression entity)
        {
            return this.Get((BinaryExpression)entity);
        }

        public virtual T Get(SubstractionExpression entity)
        {
            return this.Get((BinaryExpression)entity);
        }

        public virtual T Get(MultiplicationExpression entity)
        {
            return this.Get((BinaryExpression)entity);
        }

        public virtual T Get(DivisionExpression entity)
        {
            return this.Get((BinaryExpression)entity);
        }

        public virtual T Get(PowExpression entity)
        {
            return this.Get((BinaryExpression)entity);
        }

        public virtual T Get(ModuloExpression entity)
        {
            return this.Get((BinaryExpression)entity);
        }

        /// <summary>
        /// The indexer expression is routed as a binary expression.
        /// </summary>
        public virtual T Get(MultipleInsertIndexerExpression entity)
        {
            return this.Get((BinaryExpression)entity);
        }

        public virtual T Get(EqualExpression entity)
        {
            return this.Get((BinaryExpression)entity);
        }

        public virtual T Get(NotEqualExpression entity)
        {
            return this.Get((BinaryExpression)entity);
        }

        public virtual T Get(GreaterThanExpression entity)
        {
            return this.Get((BinaryExpression)entity);
        }

        public virtual T Get(LesserThanExpression entity)
        {
            return this.Get((BinaryExpression)entity);
        }

        public virtual T Get(GreaterThanOrEqualExpression entity)
        {
            return this.Get((BinaryExpression)entity);
        }

        public virtual T Get(LesserThanOrEqualExpression entity)
        {
            return this.Get((BinaryExpression)entity);
        }

        /// <summary>
        /// Truncation and rounding go through the binary step, not the unary one.
        /// </summary>
        public virtual T Get(TruncateExpression entity)
        {
            return this.Get((BinaryExpression)entity);
        }

        public virtual T Get(RoundExpression entity)
        {
            return this.Get((BinaryExpression)entity);
        }

        public virtual T Get(DotExpression entity)
        {
            return this.Get((BinaryExpression)entity);
        }

        /// <summary>
        /// Logical negation takes the unary step even though it sits among the binary overloads.
        /// </summary>
        public virtual T Get(LogicalNegationExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(LogicalAndExpression entity)
        {
            return this.Get((BinaryExpression)entity);
        }

        public virtual T Get(LogicalOrExpression entity)
        {
            return this.Get((BinaryExpression)entity);
        }

        public virtual T Get(ContainsExpression entity)
        {
            return this.Get((BinaryExpression)entity);
        }

        /// <summary>
        /// Replace and substring go straight to Get(Expression), not through the binary or function
        /// steps.
        /// </summary>
        public virtual T Get(ReplaceExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(SubstringExpression entity)
        {
            return this.Get((Expression)entity);
        }

        /// <summary>
        /// Length and the two case conversions below take the unary step.
        /// </summary>
        public virtual T Get(LengthExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(ToUpperCaseExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(ToLowerCaseExpression entity)
        {
            return this.Get((UnaryExpression)entity);
        }

        public virtual T Get(SumExpression entity)
        {
            return this.Get((FunctionExpression)entity);
        }

        public virtual T Get(ProductExpression entity)
        {
            return this.Get((FunctionExpression)entity);
        }

        public virtual T Get(AverageExpression entity)
        {
            return this.Get((FunctionExpression)entity);
        }

        public virtual T Get(ConcatenationExpression entity)
        {
            return this.Get((FunctionExpression)entity);
        }

        /// <summary>
        /// Null, boolean, newline and the other literal expressions that follow each forward
        /// directly to Get(Expression).
        /// </summary>
        public virtual T Get(NullExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(TrueExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(FalseExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(NewLineExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(IntegerExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(RealExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(StringExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(TranslatedStringExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(TranslatedRichTextExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(DateExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(DurationExpression entity)
        {
            return this.Get((Expression)entity);
        }

        /// <summary>
        /// Conditional, switch and case block expressions go straight to Get(Expression).
        /// </summary>
        public virtual T Get(ConditionalExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(SwitchExpression entity)
        {
            return this.Get((Expression)entity);
        }

        /// <summary>
        /// CaseBlockExpression does not pass through Get(CaseBlock).
        /// </summary>
        public virtual T Get(CaseBlockExpression entity)
        {
            return this.Get((Expression)entity);
        }

        /// <summary>
        /// Age and the date arithmetic and formatting expressions below step directly into
        /// Get(Expression).
        /// </summary>
        public virtual T Get(AgeExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(AddDaysExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(AddMonthsExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(AddYearsExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(FormatDateTimeExpression entity)
        {
            return this.Get((Expression)entity);
        }

        /// <summary>
        /// Field, nomenclature item, insert, parameter, nomenclature and variable expressions go to
        /// Get(Expression) and do not reach Get(ModelField), Get(NomenclatureItem) or the other
        /// entity overloads of the same names.
        /// </summary>
        public virtual T Get(ModelFieldExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(NomenclatureItemExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(InsertExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(ParameterExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(CurrentNomenclatureExpression entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(VariableExpression entity)
        {
            return this.Get((Expression)entity);
        }

        /// <summary>
        /// Middle step shared by the field, nomenclature title and insert type identifiers below.
        /// </summary>
        public virtual T Get(Identifier entity)
        {
            return this.Get((Expression)entity);
        }

        public virtual T Get(FieldIdentifier entity)
        {
            return this.Get((Identifier)entity);
        }

        public virtual T Get(NomenclatureTitleIdentifier entity)
        {
            return this.Get((Identifier)entity);
        }

        public virtual T Get(InsertTypeIdentifier entity)
        {
            return this.Get((Identifier)entity);
        }

        /// <summary>
        /// Middle step for SumMultipleInsertOperationExpression.
        /// </summary>
        public virtual T Get(MultipleInsertOperationExpression entity)
        {
            return this.Get((Expression)entity);
        }

        /// <summary>
        /// This sum goes through Get(MultipleInsertOperationExpression), not Get(SumExpression) or
        /// Get(FunctionExpression), so an override on those does not reach it.
        /// </summary>
        public virtual T Get(SumMultipleInsertOperationExpression entity)
        {
            return this.Get((MultipleInsertOperationExpression)entity);
        }
    }
}
