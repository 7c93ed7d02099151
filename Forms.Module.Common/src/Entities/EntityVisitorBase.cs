/*
 * Supplies a do-nothing default visitor over the entity hierarchy. Each Visit overload except
 * Visit(Entity) hands its argument to the overload for a more general type, so a derived visitor
 * overrides only the handlers it needs. The hand-off casts the argument, which makes the compiler
 * bind the call to the overload of the cast type. Because every overload is virtual, the forwarded
 * call still lands on any override in the subclass. Control climbs one level per call until
 * Visit(Entity) ends the chain with no effect, and no state is kept between calls.
 */
using System.Drawing;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// It is abstract but declares no abstract member, so a subclass that overrides nothing
    /// compiles and treats every entity as a no-op. Calls made through IEntityVisitor reach a
    /// subclass's overrides because the methods here are virtual. The overload is picked from the
    /// argument's compile-time type, so a caller holding a value typed only as Entity lands
    /// directly in Visit(Entity), skipping every specific handler.
    /// </summary>
    public abstract class EntityVisitorBase : IEntityVisitor
    {
        /// <summary>
        /// This is the root of the forwarding chains and the only overload with an empty body, so
        /// control stops here. Overriding it gives a catch-all: an entity whose more specific
        /// overloads are not overridden ends here, whatever its concrete type. A null argument that
        /// climbed the chain also arrives here as null, and nothing in this class dereferences it.
        /// </summary>
        public virtual void Visit(Entity entity) { }
        /// <summary>
        /// The cast changes only the static type, which makes the compiler choose Visit(Entity);
        /// the virtual call then dispatches to an override if a subclass has one. Without the cast,
        /// the call would bind to this same overload and recurse until the stack overflows. The
        /// same pattern holds on every forwarding line below.
        /// </summary>
        public virtual void Visit(TranslatedString entity) { Visit((Entity)entity); }
        public virtual void Visit(TranslatedRichText entity) { Visit((Entity)entity); }
        public virtual void Visit(RichText entity) { Visit((Entity)entity); }
        public virtual void Visit(RichTextInline entity) { Visit((Entity)entity); }
        /// <summary>
        /// Inline types climb two levels. For example, a run goes to Visit(RichTextInline) and then
        /// to Visit(Entity). A subclass that overrides only Visit(RichTextInline) therefore handles
        /// runs and line breaks alike.
        /// </summary>
        public virtual void Visit(RichTextRun entity) { Visit((RichTextInline)entity); }
        public virtual void Visit(RichTextLineBreak entity) { Visit((RichTextInline)entity); }
        public virtual void Visit(ModuleItem entity) { Visit((Entity)entity); }
        public virtual void Visit(ModuleItemContainer entity) { Visit((Entity)entity); }
        /// <summary>
        /// Module climbs through ModuleItemContainer, as Folder does further down. An override of
        /// Visit(ModuleItemContainer) therefore sees both before anything reaches Visit(Entity).
        /// </summary>
        public virtual void Visit(Module entity) { Visit((ModuleItemContainer)entity); }
        public virtual void Visit(ModuleReference entity) { Visit((Entity)entity); }
        public virtual void Visit(ExternalFile entity) { Visit((Entity)entity); }
        /// <summary>
        /// ExternalLibrary and ExternalResource share Visit(ExternalFile) as their next stop. An
        /// override there covers both kinds, and the plain ExternalFile handler still ends at
        /// Visit(Entity).
        /// </summary>
        public virtual void Visit(ExternalLibrary entity) { Visit((ExternalFile)entity); }
        public virtual void Visit(ExternalResource entity) { Visit((ExternalFile)entity); }
        public virtual void Visit(ModuleParameter entity) { Visit((Entity)entity); }
        /// <summary>
        /// The three parameter kinds all forward to Visit(ModuleParameter). A single override there
        /// handles every one of them unless a more specific overload is also overridden.
        /// </summary>
        public virtual void Visit(FormSelectionModuleParameter entity) { Visit((ModuleParameter)entity); }
        public virtual void Visit(FileModuleParameter entity) { Visit((ModuleParameter)entity); }
        public virtual void Visit(TextModuleParameter entity) { Visit((ModuleParameter)entity); }
        public virtual void Visit(Folder entity) { Visit((ModuleItemContainer)entity); }
        /// <summary>
        /// Document sits between the page-like items and ModuleItem. A Form visited by a subclass
        /// that overrides only Visit(ModuleItem) traces Form, then Document, then the ModuleItem
        /// override, so the handler still runs.
        /// </summary>
        public virtual void Visit(Document entity) { Visit((ModuleItem)entity); }
        /// <summary>
        /// Page, Form and Insert each forward to Visit(Document). Nomenclature, Letter, Image and
        /// Event forward straight to Visit(ModuleItem), so an override of Visit(Document) does not
        /// see them.
        /// </summary>
        public virtual void Visit(Page entity) { Visit((Document)entity); }
        public virtual void Visit(Form entity) { Visit((Document)entity); }
        public virtual void Visit(Insert entity) { Visit((Document)entity); }
        /// <summary>
        /// InsertReference forwards directly to Visit(Entity), not to Visit(Insert). A handler
        /// written for Insert therefore never receives references to inserts.
        /// </summary>
        public virtual void Visit(InsertReference entity) { Visit((Entity)entity); }
        public virtual void Visit(Nomenclature entity) { Visit((ModuleItem)entity); }
        /// <summary>
        /// NomenclatureItem also forwards directly to Visit(Entity) rather than through
        /// Visit(Nomenclature). The item and its owning nomenclature thus share no overload below
        /// the root.
        /// </summary>
        public virtual void Visit(NomenclatureItem entity) { Visit((Entity)entity); }
        public virtual void Visit(Letter entity) { Visit((ModuleItem)entity); }

        public virtual void Visit(Image entity) { Visit((ModuleItem)entity); }
        /// <summary>
        /// ModelFieldContainer is the shared stop for Model and ModelFieldGroup, which appears with
        /// the field types further down. Overriding it handles both container kinds in one place.
        /// </summary>
        public virtual void Visit(ModelFieldContainer entity) { Visit((Entity)entity); }
        public virtual void Visit(ValidationRule entity) { Visit((Entity)entity); }
        public virtual void Visit(Model entity) { Visit((ModelFieldContainer)entity); }
        public virtual void Visit(ModelReference entity) { Visit((Entity)entity); }
        public virtual void Visit(NomenclatureReference entity) { Visit((Entity)entity); }
        public virtual void Visit(PatientContextValue entity) { Visit((Entity)entity); }
        public virtual void Visit(PatientActivity entity) { Visit((Entity)entity); }
        /// <summary>
        /// Both activity subtypes forward to Visit(PatientActivity) and then to Visit(Entity). An
        /// override of Visit(PatientActivity) sees both subtypes.
        /// </summary>
        public virtual void Visit(DiagnosticPatientActivity entity) { Visit((PatientActivity)entity); }
        public virtual void Visit(ProcedurePatientActivity entity) { Visit((PatientActivity)entity); }
        public virtual void Visit(PatientAntecedent entity) { Visit((Entity)entity); }
        public virtual void Visit(AllergieBasePatientAntecedent entity) { Visit((PatientAntecedent)entity); }
        /// <summary>
        /// These are the deepest antecedent chains. A visit passes through this overload,
        /// Visit(AllergieBasePatientAntecedent), Visit(PatientAntecedent) and Visit(Entity), which
        /// is four calls when nothing is overridden. An override at any of those levels stops the
        /// climb there unless it calls base itself.
        /// </summary>
        public virtual void Visit(AllergieMedicamenteusePatientAntecedent entity) { Visit((AllergieBasePatientAntecedent)entity); }
        public virtual void Visit(AllergieNonMedicamenteusePatientAntecedent entity) { Visit((AllergieBasePatientAntecedent)entity); }
        public virtual void Visit(DiagnosticBasePatientAntecedent entity) { Visit((PatientAntecedent)entity); }
        /// <summary>
        /// The four diagnostic-based antecedent types share Visit(DiagnosticBasePatientAntecedent).
        /// FacteurRisquePatientAntecedent skips that level and goes straight to
        /// Visit(PatientAntecedent).
        /// </summary>
        public virtual void Visit(ChirurgicalPatientAntecedent entity) { Visit((DiagnosticBasePatientAntecedent)entity); }
        public virtual void Visit(GynecoObstetriquePatientAntecedent entity) { Visit((DiagnosticBasePatientAntecedent)entity); }
        public virtual void Visit(MedicalPatientAntecedent entity) { Visit((DiagnosticBasePatientAntecedent)entity); }
        public virtual void Visit(FamilialPatientAntecedent entity) { Visit((DiagnosticBasePatientAntecedent)entity); }
        public virtual void Visit(FacteurRisquePatientAntecedent entity) { Visit((PatientAntecedent)entity); }

        /// <summary>
        /// Every bookmark subtype below forwards to Visit(ModelBookmark). An override of that
        /// overload therefore handles all six kinds.
        /// </summary>
        public virtual void Visit(ModelBookmark entity) { Visit((Entity)entity); }
        public virtual void Visit(StringModelBookmark entity) { Visit((ModelBookmark)entity); }
        public virtual void Visit(BooleanModelBookmark entity) { Visit((ModelBookmark)entity); }
        public virtual void Visit(PracticianModelBookmark entity) { Visit((ModelBookmark)entity); }
        public virtual void Visit(MultipleInsertModelBookmark entity) { Visit((ModelBookmark)entity); }
        public virtual void Visit(RichTextModelBookmark entity) { Visit((ModelBookmark)entity); }
        public virtual void Visit(ImageModelBookmark entity) { Visit((ModelBookmark)entity); }

        /// <summary>
        /// ModelFieldGroup joins Model under Visit(ModelFieldContainer), not under
        /// Visit(ModelField). Groups and individual fields therefore meet only at Visit(Entity).
        /// </summary>
        public virtual void Visit(ModelFieldGroup entity) { Visit((ModelFieldContainer)entity); }
        public virtual void Visit(FunctionGroup entity) { Visit((Entity)entity); }
        public virtual void Visit(ModelField entity) { Visit((Entity)entity); }
        public virtual void Visit(ModelFieldReference entity) { Visit((Entity)entity); }
        /// <summary>
        /// Each plain field type from here forwards directly to Visit(ModelField). An override
        /// there sees every one of them, as well as the insert, computed, timeline and table fields
        /// further on.
        /// </summary>
        public virtual void Visit(FileModelField entity) { Visit((ModelField)entity); }
        public virtual void Visit(StringModelField entity) { Visit((ModelField)entity); }
        public virtual void Visit(RichTextModelField entity) { Visit((ModelField)entity); }
        public virtual void Visit(IntegerModelField entity) { Visit((ModelField)entity); }
        public virtual void Visit(RealModelField entity) { Visit((ModelField)entity); }
        public virtual void Visit(DateModelField entity) { Visit((ModelField)entity); }
        public virtual void Visit(DurationModelField entity) { Visit((ModelField)entity); }
        public virtual void Visit(BooleanModelField entity) { Visit((ModelField)entity); }
        public virtual void Visit(NomenclatureModelField entity) { Visit((ModelField)entity); }
        public virtual void Visit(IntegerReferenceModelField entity) { Visit((ModelField)entity); }
        public virtual void Visit(InsertModelField entity) { Visit((ModelField)entity); }
        /// <summary>
        /// Single and multiple insert fields pass through Visit(InsertModelField) before
        /// Visit(ModelField). Their chain is therefore one call longer than the plain field types
        /// above.
        /// </summary>
        public virtual void Visit(SingleInsertModelField entity) { Visit((InsertModelField)entity); }
        public virtual void Visit(MultipleInsertModelField entity) { Visit((InsertModelField)entity); }
        /// <summary>
        /// Computed fields climb through Visit(ComputedModelField), not through their plain
        /// counterparts. ComputedIntegerModelField, for example, traces ComputedModelField, then
        /// ModelField, then Entity, so an override of Visit(IntegerModelField) never sees it.
        /// </summary>
        public virtual void Visit(ComputedModelField entity) { Visit((ModelField)entity); }
        public virtual void Visit(ComputedIntegerModelField entity) { Visit((ComputedModelField)entity); }
        public virtual void Visit(ComputedStringModelField entity) { Visit((ComputedModelField)entity); }
        public virtual void Visit(ComputedRealModelField entity) { Visit((ComputedModelField)entity); }
        public virtual void Visit(ComputedDateModelField entity) { Visit((ComputedModelField)entity); }
        public virtual void Visit(ComputedDurationModelField entity) { Visit((ComputedModelField)entity); }
        public virtual void Visit(ComputedBooleanModelField entity) { Visit((ComputedModelField)entity); }

        /// <summary>
        /// Event forwards to Visit(ModuleItem), the same stop as Document, Nomenclature, Letter and
        /// Image.
        /// </summary>
        public virtual void Visit(Event entity) { Visit((ModuleItem)entity); }
        public virtual void Visit(Function entity) { Visit((Entity)entity); }
        /// <summary>
        /// DefaultLocalFunction is the intermediate level for local functions and forwards on to
        /// Visit(Function).
        /// </summary>
        public virtual void Visit(DefaultLocalFunction entity) { Visit((Function)entity); }

        /// <summary>
        /// LocalFunction, FormActionFunction and OnFormActionExecutedFunction each take three calls
        /// to reach Visit(Function). They go through Visit(DefaultLocalFunction) first.
        /// </summary>
        public virtual void Visit(LocalFunction entity) { Visit((DefaultLocalFunction)entity); }
        public virtual void Visit(FormActionFunction entity) { Visit((DefaultLocalFunction)entity); }
        public virtual void Visit(OnFormActionExecutedFunction entity) { Visit((DefaultLocalFunction)entity); }

        /// <summary>
        /// RemoteFunction skips the DefaultLocalFunction level and goes straight to
        /// Visit(Function). An override of Visit(DefaultLocalFunction) therefore does not see
        /// remote functions.
        /// </summary>
        public virtual void Visit(RemoteFunction entity) { Visit((Function)entity); }

        /// <summary>
        /// EventHandlerFunction and PostMessageHandlerFunction forward to Visit(Entity), not to
        /// Visit(Function). An override of Visit(Function) does not see them.
        /// </summary>
        public virtual void Visit(EventHandlerFunction entity) { Visit((Entity)entity); }
        public virtual void Visit(PostMessageHandlerFunction entity) { Visit((Entity)entity); }
        public virtual void Visit(FunctionParameter entity) { Visit((Entity)entity); }
        /// <summary>
        /// The typed parameter overloads all forward to Visit(FunctionParameter). That makes it the
        /// single place to handle every parameter kind.
        /// </summary>
        public virtual void Visit(IntParameter entity) { Visit((FunctionParameter)entity); }
        public virtual void Visit(StringParameter entity) { Visit((FunctionParameter)entity); }
        public virtual void Visit(BooleanParameter entity) { Visit((FunctionParameter)entity); }
        public virtual void Visit(NomenclatureParameter entity) { Visit((FunctionParameter)entity); }
        public virtual void Visit(RealParameter entity) { Visit((FunctionParameter)entity); }
        public virtual void Visit(DateParameter entity) { Visit((FunctionParameter)entity); }
        public virtual void Visit(DurationParameter entity) { Visit((FunctionParameter)entity); }
        /// <summary>
        /// FunctionCall, FunctionCallParameter and KeyEventFunctionCall each forward straight to
        /// Visit(Entity). They share no intermediate overload.
        /// </summary>
        public virtual void Visit(FunctionCall entity) { Visit((Entity)entity); }
        public virtual void Visit(FunctionCallParameter entity) { Visit((Entity)entity); }
        public virtual void Visit(KeyEventFunctionCall entity) { Visit((Entity)entity); }
        public virtual void Visit(FunctionVariable entity) { Visit((Entity)entity); }
        /// <summary>
        /// The typed variable overloads mirror the parameter ones and all forward to
        /// Visit(FunctionVariable).
        /// </summary>
        public virtual void Visit(IntVariable entity) { Visit((FunctionVariable)entity); }
        public virtual void Visit(StringVariable entity) { Visit((FunctionVariable)entity); }
        public virtual void Visit(BooleanVariable entity) { Visit((FunctionVariable)entity); }
        public virtual void Visit(RealVariable entity) { Visit((FunctionVariable)entity); }
        public virtual void Visit(DateVariable entity) { Visit((FunctionVariable)entity); }
        public virtual void Visit(DurationVariable entity) { Visit((FunctionVariable)entity); }
        /// <summary>
        /// DefaultStatementParameter is the shared stop for PostMessageParameter,
        /// OpenEasilyUrlParameter and ChildFicheParameter further down. It is not a statement, so
        /// Visit(Statement) never sees those parameters.
        /// </summary>
        public virtual void Visit(DefaultStatementParameter entity) { Visit((Entity)entity); }
        /// <summary>
        /// Most statement types below forward directly to Visit(Statement), so overriding it gives
        /// one handler for nearly all statements. StatementList forwards to Visit(Entity) instead
        /// and bypasses that handler.
        /// </summary>
        public virtual void Visit(Statement entity) { Visit((Entity)entity); }
        public virtual void Visit(StatementList entity) { Visit((Entity)entity); }
        public virtual void Visit(RaiseEventStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(RaisePostMessageStatement entity) { Visit((Statement)entity);}
        /// <summary>
        /// PostMessageParameter goes to Visit(DefaultStatementParameter), not to the statement that
        /// raises the message. A statement handler does not see its parameters.
        /// </summary>
        public virtual void Visit(PostMessageParameter entity) { Visit((DefaultStatementParameter)entity); }
        public virtual void Visit(DeleteInsertStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(SetModelFieldValueStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(SetFocusStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(SelectFirstNomenclatureItemStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(OpenFileStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(FunctionCallStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(JavascriptCallStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(InsertFunctionCallStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(OpenUrlStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(OpenEasilyUrlStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(OpenEasilyModuleStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(OpenEasilyUrlParameter entity) { Visit((DefaultStatementParameter)entity); }
        public virtual void Visit(SaveStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(ExecuteFormActionStatement entity) { Visit((Statement)entity); }
        /// <summary>
        /// The web service statements climb through Visit(CallWebService). GetSynapseWebService,
        /// for example, traces CallWebService, then Statement, then Entity, so an override at
        /// either level catches it.
        /// </summary>
        public virtual void Visit(CallWebService entity) { Visit((Statement)entity); }
        public virtual void Visit(CallKelimWebService entity) { Visit((CallWebService)entity); }
        public virtual void Visit(CallSynapseWebService entity) { Visit((CallWebService)entity); }
        public virtual void Visit(GetSynapseWebService entity) { Visit((CallWebService)entity); }
        public virtual void Visit(CallFrancePCIWebService entity) { Visit((CallWebService)entity); }
        public virtual void Visit(OpenLetterStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(OpenChildFicheStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(OpenPageStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(OpenChildFicheByFormIdStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(CreateFicheInContainerStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(DeleteFicheStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(OpenChildFicheByParameterStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(OpenChildFicheByIdStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(OpenPdfFicheByIdStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(CreateNomenclatureItemStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(EditNomenclatureItemStatement entity) { Visit((Statement)entity); }
        /// <summary>
        /// ChildFicheParameter joins the other statement parameters under
        /// Visit(DefaultStatementParameter). It does not join any of the child-fiche statements
        /// above it.
        /// </summary>
        public virtual void Visit(ChildFicheParameter entity) { Visit((DefaultStatementParameter)entity); }
        public virtual void Visit(SetFunctionVariableValueStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(ShowMessageStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(ShowLoadingStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(DeleteLoadingStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(ConfirmationPopupStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(AddInsertStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(EditInsertStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(SortInsertsStatement entity) { Visit((Statement)entity); }
        /// <summary>
        /// InsertEditViews forwards to Visit(Entity), not to Visit(Statement), even though it sits
        /// among the insert statements.
        /// </summary>
        public virtual void Visit(InsertEditViews entity) { Visit((Entity)entity); }
        public virtual void Visit(ShowViewStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(CloseViewStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(UploadFileStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(DownloadFileStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(DeleteFileStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(UploadBelvotixChildFileStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(DownloadBelvotixChildFileStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(DeleteBelvotixChildFileStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(PrintViewStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(PrintLetterOnServerStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(PrintMultiplesModelsStatement entity) { Visit((Statement)entity); }
        /// <summary>
        /// InsertFieldValue also bypasses the statement chain and goes straight to Visit(Entity).
        /// </summary>
        public virtual void Visit(InsertFieldValue entity) { Visit((Entity)entity); }
        /// <summary>
        /// The conditional, switch and loop statements each forward directly to Visit(Statement).
        /// There is no shared control-flow level between them and the root statement handler.
        /// </summary>
        public virtual void Visit(ConditionalStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(SwitchStatement entity) { Visit((Statement)entity); }
        public virtual void Visit(WhileStatement entity) { Visit((Statement)entity); }
        /// <summary>
        /// CaseBlock forwards to Visit(Entity), so a Visit(Statement) override does not see case
        /// blocks. CaseBlockExpression further down goes to Visit(Expression) instead.
        /// </summary>
        public virtual void Visit(CaseBlock entity) { Visit((Entity)entity); }
        public virtual void Visit(IFrameStatement entity) { Visit((Statement)entity); }






        /// <summary>
        /// Element heads the UI element tree, which splits into the ContainerElement and
        /// ContainableElement branches. Overriding Visit(Element) sees both branches.
        /// </summary>
        public virtual void Visit(Element entity) { Visit((Entity)entity); }
        public virtual void Visit(ContainerElement entity) { Visit((Element)entity); }
        /// <summary>
        /// View traces ContainerElement, then Element, then Entity when nothing is overridden.
        /// </summary>
        public virtual void Visit(View entity) { Visit((ContainerElement)entity); }
        public virtual void Visit(ContainableElement entity) { Visit((Element)entity); }
        public virtual void Visit(GridElement entity) { Visit((ContainableElement)entity); }
        /// <summary>
        /// ScrollViewerElement and GroupElement forward through Visit(ContainerElement), the same
        /// path as View.
        /// </summary>
        public virtual void Visit(ScrollViewerElement entity) { Visit((ContainerElement)entity); }
        public virtual void Visit(GroupElement entity) { Visit((ContainerElement)entity); }
        /// <summary>
        /// PanelElement goes straight to Visit(Element) and skips both branches. Overrides of
        /// Visit(ContainerElement) or Visit(ContainableElement) never see it.
        /// </summary>
        public virtual void Visit(PanelElement entity) { Visit((Element)entity); }
        /// <summary>
        /// ImageElement forwards through the container branch, not the containable one.
        /// </summary>
        public virtual void Visit(ImageElement entity) { Visit((ContainerElement)entity); }
        /// <summary>
        /// RowElement and ColumnElement forward to Visit(Entity), so an override of Visit(Element)
        /// does not see them. CellElement, by contrast, forwards to Visit(ContainerElement).
        /// </summary>
        public virtual void Visit(RowElement entity) { Visit((Entity)entity); }
        public virtual void Visit(ColumnElement entity) { Visit((Entity)entity); }
        public virtual void Visit(CellElement entity) { Visit((ContainerElement)entity); }
        /// <summary>
        /// TabsElement takes the containable branch while TabElement takes the container branch.
        /// The two meet only at Visit(Element).
        /// </summary>
        public virtual void Visit(TabsElement entity) { Visit((ContainableElement)entity); }
        public virtual void Visit(TabElement entity) { Visit((ContainerElement)entity); }
        public virtual void Visit(LabelElement entity) { Visit((ContainableElement)entity); }
        public virtual void Visit(ExpressionLabelElement entity) { Visit((ContainableElement)entity); }
        public virtual void Visit(TooltipElement entity) { Visit((ContainableElement)entity); }
        public virtual void Visit(MemoElement entity) { Visit((ContainableElement)entity); }
        public virtual void Visit(ButtonElement entity) { Visit((ContainableElement)entity); }
        public virtual void Visit(OpenChildFicheElement entity) { Visit((ContainableElement)entity); }
        /// <summary>
        /// The two child-fiche element variants share Visit(OpenChildFicheElement). That overload
        /// then joins the containable branch.
        /// </summary>
        public virtual void Visit(OpenChildFicheByViewElement entity) { Visit((OpenChildFicheElement)entity); }
        public virtual void Visit(OpenChildFicheByParameterElement entity) { Visit((OpenChildFicheElement)entity); }
        public virtual void Visit(NomenclatureDropDownListHelpElement entity) { Visit((ContainableElement)entity); }
        /// <summary>
        /// ValueSourceElement is the next stop for input-like elements under ContainableElement.
        /// SingleValueSourceElement narrows it further.
        /// </summary>
        public virtual void Visit(ValueSourceElement entity) { Visit((ContainableElement)entity); }
        /// <summary>
        /// A DatePickerElement with nothing overridden makes six calls in total: DatePicker,
        /// SingleValueSource, ValueSource, Containable, Element, Entity. Most input elements follow
        /// this same path.
        /// </summary>
        public virtual void Visit(SingleValueSourceElement entity) { Visit((ValueSourceElement)entity); }
        public virtual void Visit(PhotoViewerElement entity) { Visit((SingleValueSourceElement)entity); }
        public virtual void Visit(SingleLineTextBoxElement entity) { Visit((SingleValueSourceElement)entity); }
        public virtual void Visit(NomenclaturePopupElement entity) { Visit((SingleValueSourceElement)entity); }
        public virtual void Visit(MultipleLineTextBoxElement entity) { Visit((SingleValueSourceElement)entity); }
        public virtual void Visit(MultipleLineRichTextBoxElement entity) { Visit((SingleValueSourceElement)entity); }
        public virtual void Visit(DatePickerElement entity) { Visit((SingleValueSourceElement)entity); }
        public virtual void Visit(MonthPickerElement entity) { Visit((SingleValueSourceElement)entity); }
        public virtual void Visit(TimePickerElement entity) { Visit((SingleValueSourceElement)entity); }
        public virtual void Visit(CheckboxElement entity) { Visit((SingleValueSourceElement)entity); }
        public virtual void Visit(SliderElement entity) { Visit((SingleValueSourceElement)entity); }
        /// <summary>
        /// The insert drop-down lists climb through Visit(DropDownListInsertBaseElement) to
        /// Visit(ValueSourceElement) and skip SingleValueSourceElement. An override of
        /// Visit(SingleValueSourceElement) misses them, but one of Visit(ValueSourceElement) does
        /// not.
        /// </summary>
        public virtual void Visit(DropDownListInsertBaseElement entity) { Visit((ValueSourceElement)entity); }
        public virtual void Visit(DropDownListInsertElement entity) { Visit((DropDownListInsertBaseElement)entity); }
        public virtual void Visit(DropDownListAutocompleteElement entity) { Visit((DropDownListInsertBaseElement)entity); }
        public virtual void Visit(DropDownListElement entity) { Visit((SingleValueSourceElement)entity); }
        /// <summary>
        /// Both editable drop-down lists likewise forward straight to Visit(ValueSourceElement),
        /// outside the single-value level.
        /// </summary>
        public virtual void Visit(EditableDropDownListElement entity) { Visit((ValueSourceElement)entity); }
        public virtual void Visit(EditableDropDownListPracticianElement entity) { Visit((ValueSourceElement)entity); }
        public virtual void Visit(HierarchicalDropDownListElement entity) {  Visit((SingleValueSourceElement)entity); }
        public virtual void Visit(DropDownListPracticianElement entity) { Visit((SingleValueSourceElement)entity); }
        public virtual void Visit(DropDownListInterventionTypeElement entity) { Visit((SingleValueSourceElement)entity); }
        public virtual void Visit(RadioGroupElement entity) { Visit((SingleValueSourceElement)entity); }
        public virtual void Visit(ViewContainerElement entity) { Visit((SingleValueSourceElement)entity); }
        /// <summary>
        /// IFrameContainerElement takes the containable branch directly and skips the value-source
        /// levels.
        /// </summary>
        public virtual void Visit(IFrameContainerElement entity) { Visit((ContainableElement)entity); }
        public virtual void Visit(ChildFormContainerElement entity) { Visit((SingleValueSourceElement)entity); }
        public virtual void Visit(SingleInsertElement entity) { Visit((SingleValueSourceElement)entity); }
        public virtual void Visit(MultipleInsertElement entity) { Visit((SingleValueSourceElement)entity); }
        /// <summary>
        /// InsertViews forwards to Visit(Entity), so element-level overrides do not see it.
        /// </summary>
        public virtual void Visit(InsertViews entity) { Visit((Entity)entity); }
        /// <summary>
        /// Stack and tabs variants go through Visit(MultipleInsertElement), then on to
        /// Visit(SingleValueSourceElement).
        /// </summary>
        public virtual void Visit(MultipleInsertStackElement entity) { Visit((MultipleInsertElement)entity); }
        public virtual void Visit(MultipleInsertTabsElement entity) { Visit((MultipleInsertElement)entity); }
        /// <summary>
        /// MultipleInsertTableElement forwards to Visit(SingleValueSourceElement), not to
        /// Visit(MultipleInsertElement). An override of the latter therefore covers the stack and
        /// tabs variants only.
        /// </summary>
        public virtual void Visit(MultipleInsertTableElement entity) { Visit((SingleValueSourceElement)entity); }
        /// <summary>
        /// The table header and DataGridColumnElement both take the container branch through
        /// Visit(ContainerElement).
        /// </summary>
        public virtual void Visit(MultipleInsertTableHeaderElement entity) { Visit((ContainerElement)entity); }
        public virtual void Visit(DataGridElement entity) { Visit((SingleValueSourceElement)entity); }
        public virtual void Visit(DataGridColumnElement entity) { Visit((ContainerElement)entity); }
        public virtual void Visit(CategoryChartElement entity) { Visit((SingleValueSourceElement)entity); }
        /// <summary>
        /// Chart series and plot bands forward to Visit(Entity), outside the element tree.
        /// </summary>
        public virtual void Visit(CategoryChartSeriesElement entity) { Visit((Entity)entity); }
        public virtual void Visit(CategoryChartPlotBandElement entity) { Visit((Entity)entity); }
        /// <summary>
        /// XYChartElement forwards to Visit(ContainableElement), while CategoryChartElement goes
        /// through the single-value level.
        /// </summary>
        public virtual void Visit(XYChartElement entity) { Visit((ContainableElement)entity); }
        public virtual void Visit(XYChartSeriesElement entity) { Visit((Entity)entity); }
        public virtual void Visit(XYChartPlotBandElement entity) { Visit((Entity)entity); }
        public virtual void Visit(ErrorSummaryElement entity) { Visit((SingleValueSourceElement)entity); }
        public virtual void Visit(TimeLineElement entity) { Visit((SingleValueSourceElement)entity); }
        /// <summary>
        /// TimeLineField and TableField join the field chain through Visit(ModelField), not the
        /// element chain. An override of Visit(ModelField) therefore sees them alongside the model
        /// fields.
        /// </summary>
        public virtual void Visit(TimeLineField entity) { Visit((ModelField)entity); }
        public virtual void Visit(TableElement entity) { Visit((SingleValueSourceElement)entity); }
        public virtual void Visit(TableField entity) { Visit((ModelField)entity); }



        /// <summary>
        /// ModelValueSource climbs through Visit(ValueSource), which is a separate type from
        /// ValueSourceElement.
        /// </summary>
        public virtual void Visit(ValueSource entity) { Visit((Entity)entity); }
        public virtual void Visit(ModelValueSource entity) { Visit((ValueSource)entity); }
        /// <summary>
        /// The typed field values all forward to Visit(ModelFieldValue), which then goes to
        /// Visit(Entity).
        /// </summary>
        public virtual void Visit(ModelFieldValue entity) { Visit((Entity)entity); }
        public virtual void Visit(StringModelFieldValue entity) { Visit((ModelFieldValue)entity); }
        public virtual void Visit(IntegerModelFieldValue entity) { Visit((ModelFieldValue)entity); }
        public virtual void Visit(RealModelFieldValue entity) { Visit((ModelFieldValue)entity); }
        public virtual void Visit(DateModelFieldValue entity) { Visit((ModelFieldValue)entity); }
        public virtual void Visit(DurationModelFieldValue entity) { Visit((ModelFieldValue)entity); }
        public virtual void Visit(BooleanModelFieldValue entity) { Visit((ModelFieldValue)entity); }
        public virtual void Visit(NomenclatureModelFieldValue entity) { Visit((ModelFieldValue)entity); }





        /// <summary>
        /// Expression is the root of the expression tree. Its intermediate levels are
        /// ContextExpression, UnaryExpression, BinaryExpression, FunctionExpression, Identifier and
        /// MultipleInsertOperationExpression.
        /// </summary>
        public virtual void Visit(Expression entity) { Visit((Entity)entity); }
        /// <summary>
        /// Every context expression from here down to DocumentSelectionIdExpression forwards to
        /// Visit(ContextExpression). A single override there covers them all.
        /// </summary>
        public virtual void Visit(ContextExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(InPDFGenerationExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(SessionIdExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(SiteCodeExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(FicheIdExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(FicheIsNewExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(FicheIsChildExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(FicheParentIdExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(FicheDateCreationExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(FicheDateModificationExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(PatientIdExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(PatientFirstNameExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(PatientLastNameExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(PatientBirthdateExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(PatientSexeExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(PatientSituationExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(PatientIppExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(UserIdExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(UserFirstNameExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(UserLastNameExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(UserCompleteNameExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(UserTitleExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(UserFavoriteExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(ResponsabilityCenterCodeExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(ResponsabilityCenterNameExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(CurrentDateExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(CurrentDateTimeExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(CurrentTimeExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(InsertIndexExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(DialogModeExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(UploadedFileNameExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(FormulaireSelectionParametrageIsVisibleExpression entity) { Visit((ContextExpression)entity); }
        public virtual void Visit(DocumentSelectionIdExpression entity) { Visit((ContextExpression)entity); }
        /// <summary>
        /// UnaryExpression, BinaryExpression and FunctionExpression forward straight to
        /// Visit(Expression). Each is the shared stop for its group of operators below.
        /// </summary>
        public virtual void Visit(UnaryExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(BinaryExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(FunctionExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(ToTimeStringExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(ToYearsExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(ToMonthsExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(ToDaysExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(ToHoursExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(ToMinutesExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(ToSecondsExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(ToHoursStringExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(ToMinutesStringExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(ToTotalDaysExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(ToTotalHoursExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(ToTotalMinutesExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(ToTotalSecondsExpression entity) { Visit((UnaryExpression)entity); }
        /// <summary>
        /// DatePartExpression and HourPartExpression join the other conversion operators under
        /// Visit(UnaryExpression).
        /// </summary>
        public virtual void Visit(DatePartExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(HourPartExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(NegationExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(LogarithmExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(ExponentialExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(InsertItemCounterExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(GetLabelFromPracticianIdExpression entity) { Visit((UnaryExpression)entity); }
        /// <summary>
        /// The arithmetic and comparison operators all forward to Visit(BinaryExpression), with no
        /// level in between.
        /// </summary>
        public virtual void Visit(AdditionExpression entity) { Visit((BinaryExpression)entity); }
        public virtual void Visit(SubstractionExpression entity) { Visit((BinaryExpression)entity); }
        public virtual void Visit(MultiplicationExpression entity) { Visit((BinaryExpression)entity); }
        public virtual void Visit(DivisionExpression entity) { Visit((BinaryExpression)entity); }
        public virtual void Visit(PowExpression entity) { Visit((BinaryExpression)entity); }
        public virtual void Visit(ModuloExpression entity) { Visit((BinaryExpression)entity); }
        public virtual void Visit(MultipleInsertIndexerExpression entity) { Visit((BinaryExpression)entity); }
        public virtual void Visit(EqualExpression entity) { Visit((BinaryExpression)entity); }
        public virtual void Visit(NotEqualExpression entity) { Visit((BinaryExpression)entity); }
        public virtual void Visit(GreaterThanExpression entity) { Visit((BinaryExpression)entity); }
        public virtual void Visit(LesserThanExpression entity) { Visit((BinaryExpression)entity); }
        public virtual void Visit(GreaterThanOrEqualExpression entity) { Visit((BinaryExpression)entity); }
        public virtual void Visit(LesserThanOrEqualExpression entity) { Visit((BinaryExpression)entity); }
        public virtual void Visit(TruncateExpression entity) { Visit((BinaryExpression)entity); }
        public virtual void Visit(RoundExpression entity) { Visit((BinaryExpression)entity); }
        public virtual void Visit(DotExpression entity) { Visit((BinaryExpression)entity); }
        /// <summary>
        /// LogicalNegationExpression goes through Visit(UnaryExpression), while the logical and and
        /// or expressions go through Visit(BinaryExpression). No overload groups the three logical
        /// operators together.
        /// </summary>
        public virtual void Visit(LogicalNegationExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(LogicalAndExpression entity) { Visit((BinaryExpression)entity); }
        public virtual void Visit(LogicalOrExpression entity) { Visit((BinaryExpression)entity); }
        public virtual void Visit(ContainsExpression entity) { Visit((BinaryExpression)entity); }
        /// <summary>
        /// ReplaceExpression and SubstringExpression forward directly to Visit(Expression) and skip
        /// the unary, binary and function levels. LengthExpression and the case conversions take
        /// the unary level.
        /// </summary>
        public virtual void Visit(ReplaceExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(SubstringExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(LengthExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(ToUpperCaseExpression entity) { Visit((UnaryExpression)entity); }
        public virtual void Visit(ToLowerCaseExpression entity) { Visit((UnaryExpression)entity); }
        /// <summary>
        /// Sum, Product, Average and Concatenation share Visit(FunctionExpression).
        /// </summary>
        public virtual void Visit(SumExpression entity) { Visit((FunctionExpression)entity); }
        public virtual void Visit(ProductExpression entity) { Visit((FunctionExpression)entity); }
        public virtual void Visit(AverageExpression entity) { Visit((FunctionExpression)entity); }
        public virtual void Visit(ConcatenationExpression entity) { Visit((FunctionExpression)entity); }
        /// <summary>
        /// The overloads from here through DurationExpression forward straight to Visit(Expression)
        /// with no intermediate level.
        /// </summary>
        public virtual void Visit(NullExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(TrueExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(FalseExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(NewLineExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(IntegerExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(RealExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(StringExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(TranslatedStringExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(TranslatedRichTextExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(DateExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(DurationExpression entity) { Visit((Expression)entity); }
        /// <summary>
        /// The conditional, switch and case-block expressions also forward directly to
        /// Visit(Expression).
        /// </summary>
        public virtual void Visit(ConditionalExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(SwitchExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(CaseBlockExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(AgeExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(AddDaysExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(AddMonthsExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(AddYearsExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(FormatDateTimeExpression entity) { Visit((Expression)entity); }
        /// <summary>
        /// ModelFieldExpression forwards to Visit(Expression), not to Visit(ModelField). A field
        /// handler therefore never receives expressions that refer to fields.
        /// </summary>
        public virtual void Visit(ModelFieldExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(NomenclatureItemExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(InsertExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(ParameterExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(CurrentNomenclatureExpression entity) { Visit((Expression)entity); }
        public virtual void Visit(VariableExpression entity) { Visit((Expression)entity); }
        /// <summary>
        /// Identifier sits under Expression, so identifiers reach an override of Visit(Expression).
        /// The three identifier kinds below first pass through Visit(Identifier).
        /// </summary>
        public virtual void Visit(Identifier entity) { Visit((Expression)entity); }
        public virtual void Visit(FieldIdentifier entity) { Visit((Identifier)entity); }
        public virtual void Visit(NomenclatureTitleIdentifier entity) { Visit((Identifier)entity); }
        public virtual void Visit(InsertTypeIdentifier entity) { Visit((Identifier)entity); }
        /// <summary>
        /// MultipleInsertOperationExpression is the shared stop for multiple-insert operations
        /// before Visit(Expression).
        /// </summary>
        public virtual void Visit(MultipleInsertOperationExpression entity) { Visit((Expression)entity); }
        /// <summary>
        /// SumMultipleInsertOperationExpression takes three calls to reach Visit(Expression). It
        /// never passes through Visit(SumExpression), so an override of Visit(SumExpression) does
        /// not see it.
        /// </summary>
        public virtual void Visit(SumMultipleInsertOperationExpression entity) { Visit((MultipleInsertOperationExpression)entity); }
    }
}
