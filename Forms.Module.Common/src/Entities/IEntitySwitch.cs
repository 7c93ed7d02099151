/*
 * Declares one value-returning switch over the whole entity tree. It covers translated and rich
 * text, modules and their parameters, folders, pages, forms, inserts, nomenclatures, letters,
 * models with their fields, bookmarks and values, functions with their parameters and variables,
 * statements, form elements and expressions. An implementer must provide a Get for every listed
 * type, so adding an entity type stops each implementation from compiling until it supplies one.
 * The element block and the context expression block repeat, in the same order, the lists of
 * IElementSwitch<T> and IContextExpressionSwitch<T>, with extra element types inserted.
 */
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// The implementer chooses T, so separate implementations can compute text, flags or new nodes
    /// from the same tree. Nothing in this interface walks the tree, so any Get that needs its
    /// children's results has to call back into the switch for each child.
    /// </summary>
    public interface IEntitySwitch<T>
    {
        /// <summary>
        /// The text entities come first, and each has its own member: TranslatedString,
        /// TranslatedRichText, RichText, RichTextRun and RichTextLineBreak.
        /// </summary>
        T Get(TranslatedString entity);
        T Get(TranslatedRichText entity);
        T Get(RichText entity);
        T Get(RichTextRun entity);
        T Get(RichTextLineBreak entity);
        T Get(Module entity);
        T Get(ModuleReference entity);
        T Get(ExternalLibrary entity);
        T Get(ExternalResource entity);
        T Get(FormSelectionModuleParameter entity);
        T Get(FileModuleParameter entity);
        T Get(TextModuleParameter entity);
        T Get(Folder entity);
        T Get(Page entity);
        T Get(Form entity);
        T Get(Insert entity);
        T Get(InsertReference entity);
        T Get(Nomenclature entity);
        T Get(NomenclatureItem entity);
        T Get(Letter entity);
        T Get(Image entity);
        T Get(ValidationRule entity);
        T Get(Model entity);
        T Get(ModelReference entity);
        T Get(NomenclatureReference entity);
        /// <summary>
        /// Patient data is split into PatientContextValue, two PatientActivity kinds and seven
        /// PatientAntecedent kinds. Each has its own member, so an implementer must handle every
        /// antecedent kind separately even when several share the same logic.
        /// </summary>
        T Get(PatientContextValue entity);
        T Get(DiagnosticPatientActivity entity);
        T Get(ProcedurePatientActivity entity);
        T Get(AllergieMedicamenteusePatientAntecedent entity);
        T Get(AllergieNonMedicamenteusePatientAntecedent entity);
        T Get(ChirurgicalPatientAntecedent entity);
        T Get(GynecoObstetriquePatientAntecedent entity);
        T Get(MedicalPatientAntecedent entity);
        T Get(FamilialPatientAntecedent entity);
        T Get(FacteurRisquePatientAntecedent entity);
        /// <summary>
        /// Six bookmark kinds follow, and each needs its own Get even where two kinds are handled
        /// alike.
        /// </summary>
        T Get(StringModelBookmark entity);
        T Get(BooleanModelBookmark entity);
        T Get(PracticianModelBookmark entity);
        T Get(MultipleInsertModelBookmark entity);
        T Get(RichTextModelBookmark entity);
        T Get(ImageModelBookmark entity);
        T Get(ModelFieldGroup entity);
        T Get(FunctionGroup entity);
        T Get(ModelFieldReference entity);
        /// <summary>
        /// There are twelve plain model field kinds, from FileModelField to
        /// MultipleInsertModelField. The computed fields that follow cover six of the same shapes:
        /// integer, string, real, date, duration and boolean. A new computed kind needs its own
        /// member there.
        /// </summary>
        T Get(FileModelField entity);
        T Get(StringModelField entity);
        T Get(RichTextModelField entity);
        T Get(IntegerModelField entity);
        T Get(RealModelField entity);
        T Get(DateModelField entity);
        T Get(DurationModelField entity);
        T Get(BooleanModelField entity);
        T Get(NomenclatureModelField entity);
        T Get(IntegerReferenceModelField entity);
        T Get(SingleInsertModelField entity);
        T Get(MultipleInsertModelField entity);
        T Get(ComputedIntegerModelField entity);
        T Get(ComputedStringModelField entity);
        T Get(ComputedRealModelField entity);
        T Get(ComputedDateModelField entity);
        T Get(ComputedDurationModelField entity);
        T Get(ComputedBooleanModelField entity);
        T Get(Event entity);
        T Get(LocalFunction entity);
        T Get(FormActionFunction entity);
        T Get(OnFormActionExecutedFunction entity);
        T Get(RemoteFunction entity);
        T Get(EventHandlerFunction entity);
        T Get(PostMessageHandlerFunction entity);
        /// <summary>
        /// Function parameters come in seven kinds, but the variables listed below come in six.
        /// NomenclatureParameter has no nomenclature variable counterpart among them.
        /// </summary>
        T Get(IntParameter entity);
        T Get(StringParameter entity);
        T Get(BooleanParameter entity);
        T Get(NomenclatureParameter entity);
        T Get(RealParameter entity);
        T Get(DateParameter entity);
        T Get(DurationParameter entity);
        /// <summary>
        /// FunctionCall, its FunctionCallParameter entries and KeyEventFunctionCall are dispatched
        /// separately. An implementer that evaluates a call therefore reaches each parameter
        /// through its own Get call.
        /// </summary>
        T Get(FunctionCall entity);
        T Get(FunctionCallParameter entity);
        T Get(KeyEventFunctionCall entity);
        T Get(IntVariable entity);
        T Get(StringVariable entity);
        T Get(BooleanVariable entity);
        T Get(RealVariable entity);
        T Get(DateVariable entity);
        T Get(DurationVariable entity);
        /// <summary>
        /// StatementList heads the statement block, which runs down to IFrameStatement. The
        /// control-flow statements ConditionalStatement, SwitchStatement, WhileStatement and
        /// CaseBlock sit near the end of that block.
        /// </summary>
        T Get(StatementList entity);
        T Get(RaiseEventStatement entity);
        T Get(RaisePostMessageStatement entity);
        T Get(PostMessageParameter entity);
        T Get(DeleteInsertStatement entity);
        T Get(SetModelFieldValueStatement entity);
        T Get(SetFocusStatement entity);
        T Get(SelectFirstNomenclatureItemStatement entity);
        T Get(OpenFileStatement entity);
        T Get(FunctionCallStatement entity);
        T Get(JavascriptCallStatement entity);
        T Get(InsertFunctionCallStatement entity);
        T Get(OpenUrlStatement entity);
        T Get(OpenEasilyUrlStatement entity);
        T Get(OpenEasilyModuleStatement entity);
        T Get(OpenEasilyUrlParameter entity);
        T Get(SaveStatement entity);
        T Get(ExecuteFormActionStatement entity);
        /// <summary>
        /// These four web service members have no Statement suffix but sit inside the statement
        /// block. They are ordinary overloads, resolved by argument type like the rest.
        /// </summary>
        T Get(CallKelimWebService entity);
        T Get(CallSynapseWebService entity);
        T Get(GetSynapseWebService entity);
        T Get(CallFrancePCIWebService entity);
        T Get(OpenLetterStatement entity);
        T Get(OpenChildFicheStatement entity);
        T Get(OpenPageStatement entity);
        T Get(OpenChildFicheByFormIdStatement entity);
        T Get(CreateFicheInContainerStatement entity);
        T Get(DeleteFicheStatement entity);
        T Get(OpenChildFicheByParameterStatement entity);
        T Get(OpenChildFicheByIdStatement entity);
        T Get(OpenPdfFicheByIdStatement entity);
        T Get(CreateNomenclatureItemStatement entity);
        T Get(EditNomenclatureItemStatement entity);
        T Get(ChildFicheParameter entity);
        T Get(SetFunctionVariableValueStatement entity);
        T Get(ShowMessageStatement entity);
        T Get(ShowLoadingStatement entity);
        T Get(DeleteLoadingStatement entity);
        T Get(ConfirmationPopupStatement entity);
        T Get(AddInsertStatement entity);
        T Get(EditInsertStatement entity);
        T Get(SortInsertsStatement entity);
        /// <summary>
        /// InsertEditViews is listed among the statements, apart from InsertViews in the element
        /// block. They are distinct types with separate members, and one can be changed without
        /// touching the other.
        /// </summary>
        T Get(InsertEditViews entity);
        T Get(ShowViewStatement entity);
        T Get(CloseViewStatement entity);
        T Get(UploadFileStatement entity);
        T Get(DownloadFileStatement entity);
        T Get(DeleteFileStatement entity);
        T Get(UploadBelvotixChildFileStatement entity);
        T Get(DownloadBelvotixChildFileStatement entity);
        T Get(DeleteBelvotixChildFileStatement entity);
        T Get(PrintViewStatement entity);
        T Get(PrintLetterOnServerStatement entity);
        T Get(PrintMultiplesModelsStatement entity);
        T Get(InsertFieldValue entity);
        /// <summary>
        /// SwitchStatement and CaseBlock have expression-level counterparts further down,
        /// SwitchExpression and CaseBlockExpression, each with its own member. Statement and
        /// expression branching are therefore implemented separately.
        /// </summary>
        T Get(ConditionalStatement entity);
        T Get(SwitchStatement entity);
        T Get(WhileStatement entity);
        T Get(CaseBlock entity);
        T Get(IFrameStatement entity);
        /// <summary>
        /// This block, from View to TableField, repeats the 51 types of IElementSwitch&lt;T&gt; in
        /// the same order and inserts nine more: RowElement, ColumnElement, InsertViews, the two
        /// chart series types, the two chart plot band types, TimeLineField and TableField.
        /// </summary>
        T Get(View entity);
        T Get(GridElement entity);
        T Get(ScrollViewerElement entity);
        T Get(GroupElement entity);
        T Get(PanelElement entity);
        T Get(ImageElement entity);
        /// <summary>
        /// RowElement and ColumnElement sit between ImageElement and CellElement, and of the three
        /// switches only this one has members for them.
        /// </summary>
        T Get(RowElement entity);
        T Get(ColumnElement entity);
        T Get(CellElement entity);
        T Get(TabsElement entity);
        T Get(TabElement entity);
        T Get(LabelElement entity);
        T Get(ExpressionLabelElement entity);
        T Get(TooltipElement entity);
        T Get(MemoElement entity);
        T Get(ButtonElement entity);
        T Get(OpenChildFicheByViewElement entity);
        T Get(OpenChildFicheByParameterElement entity);
        T Get(NomenclatureDropDownListHelpElement entity);
        T Get(PhotoViewerElement entity);
        T Get(SingleLineTextBoxElement entity);
        T Get(NomenclaturePopupElement entity);
        T Get(MultipleLineTextBoxElement entity);
        T Get(MultipleLineRichTextBoxElement entity);
        T Get(DatePickerElement entity);
        T Get(MonthPickerElement entity);
        T Get(TimePickerElement entity);
        T Get(CheckboxElement entity);
        T Get(SliderElement entity);
        T Get(DropDownListInsertElement entity);
        T Get(DropDownListAutocompleteElement entity);
        T Get(DropDownListElement entity);
        T Get(EditableDropDownListElement entity);
        T Get(EditableDropDownListPracticianElement entity);
        T Get(HierarchicalDropDownListElement entity);
        T Get(DropDownListPracticianElement entity);
        T Get(DropDownListInterventionTypeElement entity);
        T Get(RadioGroupElement entity);
        T Get(ViewContainerElement entity);
        T Get(IFrameContainerElement entity);
        T Get(ChildFormContainerElement entity);
        T Get(SingleInsertElement entity);
        T Get(InsertViews entity);
        T Get(MultipleInsertStackElement entity);
        T Get(MultipleInsertTabsElement entity);
        T Get(MultipleInsertTableElement entity);
        T Get(MultipleInsertTableHeaderElement entity);
        T Get(DataGridElement entity);
        T Get(DataGridColumnElement entity);
        T Get(CategoryChartElement entity);
        T Get(CategoryChartSeriesElement entity);
        T Get(CategoryChartPlotBandElement entity);
        T Get(XYChartElement entity);
        T Get(XYChartSeriesElement entity);
        T Get(XYChartPlotBandElement entity);
        T Get(ErrorSummaryElement entity);
        T Get(TimeLineElement entity);
        T Get(TimeLineField entity);
        T Get(TableElement entity);
        T Get(TableField entity);
        /// <summary>
        /// ModelValueSource is followed by seven model field value kinds. Their shapes match plain
        /// model field kinds: string, integer, real, date, duration, boolean and nomenclature.
        /// </summary>
        T Get(ModelValueSource entity);
        T Get(StringModelFieldValue entity);
        T Get(IntegerModelFieldValue entity);
        T Get(RealModelFieldValue entity);
        T Get(DateModelFieldValue entity);
        T Get(DurationModelFieldValue entity);
        T Get(BooleanModelFieldValue entity);
        T Get(NomenclatureModelFieldValue entity);
        /// <summary>
        /// These are the 32 context expressions, the same members in the same order as
        /// IContextExpressionSwitch&lt;T&gt;. That interface is separate, so a new context
        /// expression has to be added in both places to be reachable through each.
        /// </summary>
        T Get(InPDFGenerationExpression entity);
        T Get(SessionIdExpression entity);
        T Get(SiteCodeExpression entity);
        T Get(FicheIdExpression entity);
        T Get(FicheIsNewExpression entity);
        T Get(FicheIsChildExpression entity);
        T Get(FicheParentIdExpression entity);
        T Get(FicheDateCreationExpression entity);
        T Get(FicheDateModificationExpression entity);
        T Get(PatientIdExpression entity);
        T Get(PatientFirstNameExpression entity);
        T Get(PatientLastNameExpression entity);
        T Get(PatientBirthdateExpression entity);
        T Get(PatientSexeExpression entity);
        T Get(PatientSituationExpression entity);
        T Get(PatientIppExpression entity);
        T Get(UserIdExpression entity);
        T Get(UserFirstNameExpression entity);
        T Get(UserLastNameExpression entity);
        T Get(UserCompleteNameExpression entity);
        T Get(UserTitleExpression entity);
        T Get(UserFavoriteExpression entity);
        T Get(ResponsabilityCenterCodeExpression entity);
        T Get(ResponsabilityCenterNameExpression entity);
        T Get(CurrentDateExpression entity);
        T Get(CurrentDateTimeExpression entity);
        T Get(CurrentTimeExpression entity);
        T Get(InsertIndexExpression entity);
        T Get(DialogModeExpression entity);
        T Get(UploadedFileNameExpression entity);
        T Get(FormulaireSelectionParametrageIsVisibleExpression entity);
        T Get(DocumentSelectionIdExpression entity);
        /// <summary>
        /// Each of the To... conversions has its own member, followed by DatePart and HourPart. For
        /// example, ToHoursExpression and ToTotalHoursExpression are handled by two independent Get
        /// methods.
        /// </summary>
        T Get(ToTimeStringExpression entity);
        T Get(ToYearsExpression entity);
        T Get(ToMonthsExpression entity);
        T Get(ToDaysExpression entity);
        T Get(ToHoursExpression entity);
        T Get(ToMinutesExpression entity);
        T Get(ToSecondsExpression entity);
        T Get(ToHoursStringExpression entity);
        T Get(ToMinutesStringExpression entity);
        T Get(ToTotalDaysExpression entity);
        T Get(ToTotalHoursExpression entity);
        T Get(ToTotalMinutesExpression entity);
        T Get(ToTotalSecondsExpression entity);
        T Get(DatePartExpression entity);
        T Get(HourPartExpression entity);
        T Get(NegationExpression entity);
        T Get(LogarithmExpression entity);
        T Get(ExponentialExpression entity);
        T Get(InsertItemCounterExpression entity);
        T Get(GetLabelFromPracticianIdExpression entity);
        /// <summary>
        /// The six arithmetic expressions come first, then MultipleInsertIndexerExpression, then
        /// the six comparisons, each with its own member.
        /// </summary>
        T Get(AdditionExpression entity);
        T Get(SubstractionExpression entity);
        T Get(MultiplicationExpression entity);
        T Get(DivisionExpression entity);
        T Get(PowExpression entity);
        T Get(ModuloExpression entity);
        T Get(MultipleInsertIndexerExpression entity);
        T Get(EqualExpression entity);
        T Get(NotEqualExpression entity);
        T Get(GreaterThanExpression entity);
        T Get(LesserThanExpression entity);
        T Get(GreaterThanOrEqualExpression entity);
        T Get(LesserThanOrEqualExpression entity);
        T Get(TruncateExpression entity);
        T Get(RoundExpression entity);
        T Get(DotExpression entity);
        T Get(LogicalNegationExpression entity);
        T Get(LogicalAndExpression entity);
        T Get(LogicalOrExpression entity);
        T Get(ContainsExpression entity);
        T Get(ReplaceExpression entity);
        T Get(SubstringExpression entity);
        T Get(LengthExpression entity);
        T Get(ToUpperCaseExpression entity);
        T Get(ToLowerCaseExpression entity);
        T Get(SumExpression entity);
        T Get(ProductExpression entity);
        T Get(AverageExpression entity);
        T Get(ConcatenationExpression entity);
        /// <summary>
        /// The run from NullExpression to DurationExpression keeps TrueExpression and
        /// FalseExpression as two separate members rather than one boolean kind.
        /// </summary>
        T Get(NullExpression entity);
        T Get(TrueExpression entity);
        T Get(FalseExpression entity);
        T Get(NewLineExpression entity);
        T Get(IntegerExpression entity);
        T Get(RealExpression entity);
        T Get(StringExpression entity);
        T Get(TranslatedStringExpression entity);
        T Get(TranslatedRichTextExpression entity);
        T Get(DateExpression entity);
        T Get(DurationExpression entity);
        /// <summary>
        /// ConditionalExpression, SwitchExpression and CaseBlockExpression are the expression-level
        /// branching nodes. Each is dispatched separately, so a Get for one of them does not cover
        /// the others.
        /// </summary>
        T Get(ConditionalExpression entity);
        T Get(SwitchExpression entity);
        T Get(CaseBlockExpression entity);
        T Get(AgeExpression entity);
        T Get(AddDaysExpression entity);
        T Get(AddMonthsExpression entity);
        T Get(AddYearsExpression entity);
        T Get(FormatDateTimeExpression entity);
        /// <summary>
        /// This run has expressions that refer to model fields, nomenclature items, inserts,
        /// parameters, the current nomenclature and variables. The three identifier types after
        /// them are entities in their own right, each with its own Get.
        /// </summary>
        T Get(ModelFieldExpression entity);
        T Get(NomenclatureItemExpression entity);
        T Get(InsertExpression entity);
        T Get(ParameterExpression entity);
        T Get(CurrentNomenclatureExpression entity);
        T Get(VariableExpression entity);
        T Get(FieldIdentifier entity);
        T Get(NomenclatureTitleIdentifier entity);
        T Get(InsertTypeIdentifier entity);
        /// <summary>
        /// SumMultipleInsertOperationExpression is the last member and is separate from
        /// SumExpression. A change to one of these Get methods therefore leaves the other
        /// unchanged.
        /// </summary>
        T Get(SumMultipleInsertOperationExpression entity);
    }
}
