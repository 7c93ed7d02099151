/*
 * Declares the double-dispatch contracts for the form-definition entity tree. IEntityVisitor is
 * one wide visitor over every entity kind. Narrower visitor and switch pairs cover single families
 * such as rich-text inlines, model fields, expressions, bookmarks, function parameters and
 * variables. Visitor interfaces return void, so an implementer keeps its results in its own state.
 * Each Get on a switch interface returns a T, so a value can be computed per entity kind without
 * shared state. IModelScope stands apart and only hands out the Model in scope.
 */
namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Covers the whole entity graph in one interface, so every implementing class must supply a
    /// body for every overload below, even for kinds it ignores. Adding a member here stops every
    /// implementer from compiling until it adds the new overload. Each overload differs only by
    /// parameter type, so C# picks it from the argument's static type at compile time. The object's
    /// runtime type plays no part in that choice, so the caller must hold the concrete type.
    /// Several blocks below repeat, member for member, the narrower family interfaces declared
    /// after this one.
    /// </summary>
    public interface IEntityVisitor
    {
        /// <summary>
        /// These two inline kinds are the same pair that IRichTextInlineVisitor and
        /// IRichTextInlineSwitch&lt;T&gt; enumerate. A new inline kind has to be added to all three
        /// to be reachable through each of them.
        /// </summary>
        void Visit(TranslatedString entity);
        void Visit(TranslatedRichText entity);
        void Visit(RichText entity);
        void Visit(RichTextRun entity);
        void Visit(RichTextLineBreak entity);
        void Visit(Module entity);
        void Visit(ModuleReference entity);
        void Visit(ExternalLibrary entity);
        void Visit(ExternalResource entity);
        /// <summary>
        /// The three module parameter kinds match IModuleParameterVisitor and
        /// IModuleParameterSwitch&lt;T&gt; one for one and in the same order.
        /// </summary>
        void Visit(FormSelectionModuleParameter entity);
        void Visit(FileModuleParameter entity);
        void Visit(TextModuleParameter entity);
        /// <summary>
        /// Folder, Page, Form and the entities listed after them up to PatientContextValue appear
        /// in no narrower interface in this namespace. This wide visitor is therefore the only
        /// contract here that dispatches on them.
        /// </summary>
        void Visit(Folder entity);
        void Visit(Page entity);
        void Visit(Form entity);
        void Visit(Insert entity);
        void Visit(InsertReference entity);
        void Visit(Nomenclature entity);
        void Visit(NomenclatureItem entity);
        void Visit(Letter entity);
        void Visit(Image entity);
        void Visit(ValidationRule entity);
        void Visit(Model entity);
        void Visit(ModelReference entity);
        void Visit(NomenclatureReference entity);
        void Visit(PatientContextValue entity);

        /// <summary>
        /// The two activity kinds have no family interface of their own here, unlike the antecedent
        /// block that follows them.
        /// </summary>
        void Visit(DiagnosticPatientActivity entity);
        void Visit(ProcedurePatientActivity entity);

        /// <summary>
        /// These are the same seven antecedent kinds, in the same order, as
        /// IPatientAntecedentVisitor and IPatientAntecedentSwitch&lt;T&gt;. A walker that only
        /// cares about antecedents can implement one of those instead of this whole interface.
        /// </summary>
        void Visit(AllergieMedicamenteusePatientAntecedent entity);
        void Visit(AllergieNonMedicamenteusePatientAntecedent entity);
        void Visit(ChirurgicalPatientAntecedent entity);
        void Visit(GynecoObstetriquePatientAntecedent entity);
        void Visit(MedicalPatientAntecedent entity);
        void Visit(FamilialPatientAntecedent entity);
        void Visit(FacteurRisquePatientAntecedent entity);

        /// <summary>
        /// The six bookmark kinds match IModelBookmarkVisitor and IModelBookmarkSwitch&lt;T&gt; one
        /// for one.
        /// </summary>
        void Visit(StringModelBookmark entity);
        void Visit(BooleanModelBookmark entity);
        void Visit(PracticianModelBookmark entity);
        void Visit(MultipleInsertModelBookmark entity);
        void Visit(RichTextModelBookmark entity);
        void Visit(ImageModelBookmark entity);
        /// <summary>
        /// ModelFieldGroup, FunctionGroup and ModelFieldReference sit next to the bookmarks but
        /// belong to no family interface below. Only this visitor reaches them.
        /// </summary>
        void Visit(ModelFieldGroup entity);
        void Visit(FunctionGroup entity);
        void Visit(ModelFieldReference entity);

        /// <summary>
        /// There are twelve stored field kinds here. With the six computed kinds below and the
        /// TimeLineField and TableField overloads in the view block, they make up the twenty
        /// members of IModelFieldVisitor and IModelFieldSwitch&lt;T&gt; (12 + 6 + 2 = 20).
        /// </summary>
        void Visit(FileModelField entity);
        void Visit(StringModelField entity);
        void Visit(RichTextModelField entity);
        void Visit(IntegerModelField entity);
        void Visit(RealModelField entity);
        void Visit(DateModelField entity);
        void Visit(DurationModelField entity);
        void Visit(BooleanModelField entity);
        void Visit(NomenclatureModelField entity);
        void Visit(IntegerReferenceModelField entity);
        void Visit(SingleInsertModelField entity);
        void Visit(MultipleInsertModelField entity);

        /// <summary>
        /// Each computed field kind has its own overload, separate from its stored counterpart. An
        /// implementation can therefore treat ComputedIntegerModelField differently from
        /// IntegerModelField by overload alone, without a type test.
        /// </summary>
        void Visit(ComputedIntegerModelField entity);
        void Visit(ComputedStringModelField entity);
        void Visit(ComputedRealModelField entity);
        void Visit(ComputedDateModelField entity);
        void Visit(ComputedDurationModelField entity);
        void Visit(ComputedBooleanModelField entity);

        /// <summary>
        /// Event has no family interface in this namespace.
        /// </summary>
        void Visit(Event entity);

        /// <summary>
        /// Six function kinds appear here, but IFunctionVisitor and IFunctionSwitch&lt;T&gt; list
        /// only the first four. EventHandlerFunction and PostMessageHandlerFunction are reachable
        /// only through this interface.
        /// </summary>
        void Visit(LocalFunction entity);
        void Visit(FormActionFunction entity);
        void Visit(OnFormActionExecutedFunction entity);
        void Visit(RemoteFunction entity);
        void Visit(EventHandlerFunction entity);
        void Visit(PostMessageHandlerFunction entity);

        /// <summary>
        /// The seven parameter kinds match IFunctionParameterVisitor and
        /// IFunctionParameterSwitch&lt;T&gt; in the same order.
        /// </summary>
        void Visit(IntParameter entity);
        void Visit(StringParameter entity);
        void Visit(BooleanParameter entity);
        void Visit(NomenclatureParameter entity);
        void Visit(RealParameter entity);
        void Visit(DateParameter entity);
        void Visit(DurationParameter entity);

        /// <summary>
        /// The call-related entities have no family interface of their own here.
        /// </summary>
        void Visit(FunctionCall entity);
        void Visit(FunctionCallParameter entity);
        void Visit(KeyEventFunctionCall entity);

        /// <summary>
        /// The six variable kinds match IFunctionVariableVisitor and
        /// IFunctionVariableSwitch&lt;T&gt;. The parameter block above has seven members: its extra
        /// one, NomenclatureParameter, has no variable counterpart, so a parameter-to-variable
        /// mapping cannot be one-to-one.
        /// </summary>
        void Visit(IntVariable entity);
        void Visit(StringVariable entity);
        void Visit(BooleanVariable entity);
        void Visit(RealVariable entity);
        void Visit(DateVariable entity);
        void Visit(DurationVariable entity);

        /// <summary>
        /// From here to the view block, the statement kinds and the helper entities between them,
        /// such as PostMessageParameter, have no family interface in this namespace. IEntityVisitor
        /// is the only contract here that dispatches on them.
        /// </summary>
        void Visit(StatementList entity);
        void Visit(RaiseEventStatement entity);
        void Visit(RaisePostMessageStatement entity);
        void Visit(PostMessageParameter entity);
        void Visit(DeleteInsertStatement entity);
        void Visit(SetModelFieldValueStatement entity);
        void Visit(SetFocusStatement entity);
        void Visit(SelectFirstNomenclatureItemStatement entity);
        void Visit(OpenFileStatement entity);
        void Visit(FunctionCallStatement entity);
        void Visit(JavascriptCallStatement entity);
        void Visit(InsertFunctionCallStatement entity);
        void Visit(OpenUrlStatement entity);
        void Visit(OpenEasilyUrlStatement entity);
        void Visit(OpenEasilyModuleStatement entity);
        void Visit(OpenEasilyUrlParameter entity);
        void Visit(SaveStatement entity);
        void Visit(ExecuteFormActionStatement entity);
        void Visit(CallKelimWebService entity);
        void Visit(CallSynapseWebService entity);
        void Visit(GetSynapseWebService entity);
        void Visit(CallFrancePCIWebService entity);

        /// <summary>
        /// The opening, creation and deletion statements each get a separate overload. Variants
        /// that differ only in how their target is identified (by form id, by id, by parameter)
        /// cannot share one handler unless an implementation forwards one overload to another.
        /// </summary>
        void Visit(OpenLetterStatement entity);
        void Visit(OpenChildFicheStatement entity);
        void Visit(OpenPageStatement entity);
        void Visit(OpenChildFicheByFormIdStatement entity);
        void Visit(CreateFicheInContainerStatement entity);
        void Visit(DeleteFicheStatement entity);
        void Visit(OpenChildFicheByParameterStatement entity);
        void Visit(OpenChildFicheByIdStatement entity);
        void Visit(OpenPdfFicheByIdStatement entity);
        void Visit(CreateNomenclatureItemStatement entity);
        void Visit(EditNomenclatureItemStatement entity);

        /// <summary>
        /// ChildFicheParameter is listed among the statements but is dispatched on its own.
        /// Handling an open-child statement does not, by these signatures alone, visit its
        /// parameters.
        /// </summary>
        void Visit(ChildFicheParameter entity);

        void Visit(SetFunctionVariableValueStatement entity);
        void Visit(ShowMessageStatement entity);
        void Visit(ShowLoadingStatement entity);
        void Visit(DeleteLoadingStatement entity);
        void Visit(ConfirmationPopupStatement entity);

        /// <summary>
        /// InsertEditViews is listed with the insert statements. InsertViews, a different type,
        /// appears later among the view elements, and each has its own overload.
        /// </summary>
        void Visit(AddInsertStatement entity);
        void Visit(EditInsertStatement entity);
        void Visit(SortInsertsStatement entity);
        void Visit(InsertEditViews entity);

        /// <summary>
        /// Showing and closing a view are separate entity kinds with separate overloads.
        /// </summary>
        void Visit(ShowViewStatement entity);
        void Visit(CloseViewStatement entity);

        /// <summary>
        /// This first trio of upload, download and delete statements is followed by a second trio
        /// of the same shape. Each of the six kinds has its own overload, so implementers must
        /// handle all six.
        /// </summary>
        void Visit(UploadFileStatement entity);
        void Visit(DownloadFileStatement entity);
        void Visit(DeleteFileStatement entity);

        void Visit(UploadBelvotixChildFileStatement entity);
        void Visit(DownloadBelvotixChildFileStatement entity);
        void Visit(DeleteBelvotixChildFileStatement entity);

        /// <summary>
        /// InsertFieldValue has its own overload even though it sits among the print statements.
        /// </summary>
        void Visit(PrintViewStatement entity);
        void Visit(PrintLetterOnServerStatement entity);
        void Visit(PrintMultiplesModelsStatement entity);
        void Visit(InsertFieldValue entity);

        /// <summary>
        /// Each Visit receives only its own entity, so any descent into children, such as the
        /// CaseBlock entries of a SwitchStatement, happens inside the implementer's method bodies
        /// or in the code calling them.
        /// </summary>
        void Visit(ConditionalStatement entity);
        void Visit(SwitchStatement entity);
        void Visit(WhileStatement entity);
        void Visit(CaseBlock entity);
        void Visit(IFrameStatement entity);

        /// <summary>
        /// View and its element kinds, from layout containers and tabs through input controls,
        /// charts and tables, have no family interface in this namespace.
        /// </summary>
        void Visit(View entity);
        void Visit(GridElement entity);
        void Visit(ScrollViewerElement entity);
        void Visit(GroupElement entity);
        void Visit(PanelElement entity);
        void Visit(ImageElement entity);
        void Visit(RowElement entity);
        void Visit(ColumnElement entity);
        void Visit(CellElement entity);
        void Visit(TabsElement entity);
        void Visit(TabElement entity);
        void Visit(LabelElement entity);
        void Visit(ExpressionLabelElement entity);
        void Visit(TooltipElement entity);
        void Visit(MemoElement entity);
        void Visit(ButtonElement entity);
        void Visit(OpenChildFicheByViewElement entity);
        void Visit(OpenChildFicheByParameterElement entity);
        void Visit(NomenclatureDropDownListHelpElement entity);
        void Visit(PhotoViewerElement entity);
        void Visit(SingleLineTextBoxElement entity);
        void Visit(NomenclaturePopupElement entity);
        void Visit(MultipleLineTextBoxElement entity);
        void Visit(MultipleLineRichTextBoxElement entity);
        void Visit(DatePickerElement entity);
        void Visit(MonthPickerElement entity);
        void Visit(TimePickerElement entity);
        void Visit(CheckboxElement entity);
        void Visit(SliderElement entity);
        void Visit(DropDownListInsertElement entity);
        void Visit(DropDownListAutocompleteElement entity);
        void Visit(DropDownListElement entity);
        void Visit(EditableDropDownListElement entity);
        void Visit(EditableDropDownListPracticianElement entity);
        void Visit(HierarchicalDropDownListElement entity);
        void Visit(DropDownListPracticianElement entity);
        void Visit(DropDownListInterventionTypeElement entity);
        void Visit(RadioGroupElement entity);
        void Visit(ViewContainerElement entity);
        void Visit(IFrameContainerElement entity);
        void Visit(ChildFormContainerElement entity);
        void Visit(SingleInsertElement entity);
        void Visit(InsertViews entity);
        void Visit(MultipleInsertStackElement entity);
        void Visit(MultipleInsertTabsElement entity);
        void Visit(MultipleInsertTableElement entity);
        void Visit(MultipleInsertTableHeaderElement entity);
        /// <summary>
        /// Data grids and both chart kinds split into a container element and its column, series or
        /// plot-band parts. Each part has its own overload, so a walker sees them only if it
        /// descends into them itself.
        /// </summary>
        void Visit(DataGridElement entity);
        void Visit(DataGridColumnElement entity);
        void Visit(CategoryChartElement entity);
        void Visit(CategoryChartSeriesElement entity);
        void Visit(CategoryChartPlotBandElement entity);
        void Visit(XYChartElement entity);
        void Visit(XYChartSeriesElement entity);
        void Visit(XYChartPlotBandElement entity);
        void Visit(ErrorSummaryElement entity);
        /// <summary>
        /// TimeLineField and TableField appear here among the view elements. They are also the last
        /// two members of IModelFieldVisitor and IModelFieldSwitch&lt;T&gt;, so they are dispatched
        /// both as elements and as model fields.
        /// </summary>
        void Visit(TimeLineElement entity);
        void Visit(TimeLineField entity);
        void Visit(TableElement entity);
        void Visit(TableField entity);

        /// <summary>
        /// ModelValueSource is not part of the value family. The seven value kinds after it match
        /// IModelFieldValueVisitor and IModelFieldValueSwitch&lt;T&gt; in the same order.
        /// </summary>
        void Visit(ModelValueSource entity);
        void Visit(StringModelFieldValue entity);
        void Visit(IntegerModelFieldValue entity);
        void Visit(RealModelFieldValue entity);
        void Visit(DateModelFieldValue entity);
        void Visit(DurationModelFieldValue entity);
        void Visit(BooleanModelFieldValue entity);
        void Visit(NomenclatureModelFieldValue entity);

        /// <summary>
        /// The expression block runs for 110 overloads, from here to the end of the interface. It
        /// matches IExpressionVisitor and IExpressionSwitch&lt;T&gt; member for member and in the
        /// same order. A new expression kind needs an overload in all three to be reachable through
        /// each.
        /// </summary>
        void Visit(InPDFGenerationExpression entity);
        void Visit(SessionIdExpression entity);
        void Visit(SiteCodeExpression entity);
        void Visit(FicheIdExpression entity);
        void Visit(FicheIsNewExpression entity);
        void Visit(FicheIsChildExpression entity);
        void Visit(FicheParentIdExpression entity);
        void Visit(FicheDateCreationExpression entity);
        void Visit(FicheDateModificationExpression entity);
        void Visit(PatientIdExpression entity);
        void Visit(PatientFirstNameExpression entity);
        void Visit(PatientLastNameExpression entity);
        void Visit(PatientBirthdateExpression entity);
        void Visit(PatientSexeExpression entity);
        void Visit(PatientSituationExpression entity);
        void Visit(PatientIppExpression entity);
        void Visit(UserIdExpression entity);
        void Visit(UserFirstNameExpression entity);
        void Visit(UserLastNameExpression entity);
        void Visit(UserCompleteNameExpression entity);
        void Visit(UserTitleExpression entity);
        void Visit(UserFavoriteExpression entity);
        void Visit(ResponsabilityCenterCodeExpression entity);
        void Visit(ResponsabilityCenterNameExpression entity);
        void Visit(CurrentDateExpression entity);
        void Visit(CurrentDateTimeExpression entity);
        void Visit(CurrentTimeExpression entity);
        void Visit(InsertIndexExpression entity);
        void Visit(DialogModeExpression entity);
        void Visit(UploadedFileNameExpression entity);
        void Visit(FormulaireSelectionParametrageIsVisibleExpression entity);
        void Visit(DocumentSelectionIdExpression entity);
        void Visit(ToTimeStringExpression entity);
        void Visit(ToYearsExpression entity);
        void Visit(ToMonthsExpression entity);
        void Visit(ToDaysExpression entity);
        void Visit(ToHoursExpression entity);
        void Visit(ToMinutesExpression entity);
        void Visit(ToSecondsExpression entity);
        void Visit(ToHoursStringExpression entity);
        void Visit(ToMinutesStringExpression entity);
        void Visit(ToTotalDaysExpression entity);
        void Visit(ToTotalHoursExpression entity);
        void Visit(ToTotalMinutesExpression entity);
        void Visit(ToTotalSecondsExpression entity);
        void Visit(DatePartExpression entity);
        void Visit(HourPartExpression entity);
        void Visit(NegationExpression entity);
        void Visit(LogarithmExpression entity);
        void Visit(ExponentialExpression entity);
        void Visit(InsertItemCounterExpression entity);
        void Visit(GetLabelFromPracticianIdExpression entity);
        void Visit(AdditionExpression entity);
        void Visit(SubstractionExpression entity);
        void Visit(MultiplicationExpression entity);
        void Visit(DivisionExpression entity);
        void Visit(PowExpression entity);
        void Visit(ModuloExpression entity);
        void Visit(MultipleInsertIndexerExpression entity);
        void Visit(EqualExpression entity);
        void Visit(NotEqualExpression entity);
        void Visit(GreaterThanExpression entity);
        void Visit(LesserThanExpression entity);
        void Visit(GreaterThanOrEqualExpression entity);
        void Visit(LesserThanOrEqualExpression entity);
        void Visit(TruncateExpression entity);
        void Visit(RoundExpression entity);
        void Visit(DotExpression entity);
        void Visit(LogicalNegationExpression entity);
        void Visit(LogicalAndExpression entity);
        void Visit(LogicalOrExpression entity);
        void Visit(ContainsExpression entity);
        void Visit(ReplaceExpression entity);
        void Visit(SubstringExpression entity);
        void Visit(LengthExpression entity);
        void Visit(ToUpperCaseExpression entity);
        void Visit(ToLowerCaseExpression entity);
        void Visit(SumExpression entity);
        void Visit(ProductExpression entity);
        void Visit(AverageExpression entity);
        void Visit(ConcatenationExpression entity);
        void Visit(NullExpression entity);
        void Visit(TrueExpression entity);
        void Visit(FalseExpression entity);
        void Visit(NewLineExpression entity);
        void Visit(IntegerExpression entity);
        void Visit(RealExpression entity);
        void Visit(StringExpression entity);
        void Visit(TranslatedStringExpression entity);
        void Visit(TranslatedRichTextExpression entity);
        void Visit(DateExpression entity);
        void Visit(DurationExpression entity);
        void Visit(ConditionalExpression entity);
        void Visit(SwitchExpression entity);
        void Visit(CaseBlockExpression entity);
        void Visit(AgeExpression entity);
        void Visit(AddDaysExpression entity);
        void Visit(AddMonthsExpression entity);
        void Visit(AddYearsExpression entity);
        void Visit(FormatDateTimeExpression entity);
        void Visit(ModelFieldExpression entity);
        void Visit(NomenclatureItemExpression entity);
        void Visit(InsertExpression entity);
        void Visit(ParameterExpression entity);
        void Visit(CurrentNomenclatureExpression entity);
        void Visit(VariableExpression entity);
        void Visit(FieldIdentifier entity);
        void Visit(NomenclatureTitleIdentifier entity);
        void Visit(InsertTypeIdentifier entity);
        void Visit(SumMultipleInsertOperationExpression entity);
    }

    /// <summary>
    /// Value-returning twin of IRichTextInlineVisitor over the same two inline kinds. For a
    /// sequence of two runs and one line break, a caller holding each inline as its concrete type
    /// makes three Get calls and receives three T values. Combining those values is left to the
    /// caller.
    /// </summary>
    public interface IRichTextInlineSwitch<T>
    {
        T Get(RichTextRun entity);
        T Get(RichTextLineBreak entity);
    }

    /// <summary>
    /// Void counterpart of IRichTextInlineSwitch&lt;T&gt;. Any result of a visit must be kept by
    /// the implementer, because nothing is returned.
    /// </summary>
    public interface IRichTextInlineVisitor
    {
        void Visit(RichTextRun entity);
        void Visit(RichTextLineBreak entity);
    }

    /// <summary>
    /// Returns a T for each of the seven antecedent kinds. Because the overloads share the name Get
    /// and differ only by parameter type, the argument must have one of these exact static types
    /// for a call to compile.
    /// </summary>
    public interface IPatientAntecedentSwitch<T>
    {
        T Get(AllergieMedicamenteusePatientAntecedent entity);
        T Get(AllergieNonMedicamenteusePatientAntecedent entity);
        T Get(ChirurgicalPatientAntecedent entity);
        T Get(GynecoObstetriquePatientAntecedent entity);
        T Get(MedicalPatientAntecedent entity);
        T Get(FamilialPatientAntecedent entity);
        T Get(FacteurRisquePatientAntecedent entity);
    }

    /// <summary>
    /// Void twin of IPatientAntecedentSwitch&lt;T&gt; over the same seven kinds, also mirrored in
    /// the antecedent block of IEntityVisitor.
    /// </summary>
    public interface IPatientAntecedentVisitor
    {
        void Visit(AllergieMedicamenteusePatientAntecedent entity);
        void Visit(AllergieNonMedicamenteusePatientAntecedent entity);
        void Visit(ChirurgicalPatientAntecedent entity);
        void Visit(GynecoObstetriquePatientAntecedent entity);
        void Visit(MedicalPatientAntecedent entity);
        void Visit(FamilialPatientAntecedent entity);
        void Visit(FacteurRisquePatientAntecedent entity);
    }

    /// <summary>
    /// Returns a T per bookmark kind, covering the same six types as IModelBookmarkVisitor. An
    /// implementation that maps bookmarks to values must give an answer for every kind, since the
    /// interface allows no default.
    /// </summary>
    public interface IModelBookmarkSwitch<T>
    {
        T Get(StringModelBookmark entity);
        T Get(BooleanModelBookmark entity);
        T Get(PracticianModelBookmark entity);
        T Get(MultipleInsertModelBookmark entity);
        T Get(RichTextModelBookmark entity);
        T Get(ImageModelBookmark entity);
    }

    /// <summary>
    /// Void twin of IModelBookmarkSwitch&lt;T&gt; over the same six bookmark kinds.
    /// </summary>
    public interface IModelBookmarkVisitor
    {
        void Visit(StringModelBookmark entity);
        void Visit(BooleanModelBookmark entity);
        void Visit(PracticianModelBookmark entity);
        void Visit(MultipleInsertModelBookmark entity);
        void Visit(RichTextModelBookmark entity);
        void Visit(ImageModelBookmark entity);
    }

    /// <summary>
    /// This is the widest of the family switches, with twenty Get overloads. Two of them take
    /// TimeLineField and TableField, which IEntityVisitor lists among the view elements rather than
    /// with the other model fields.
    /// </summary>
    public interface IModelFieldSwitch<T>
    {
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
        /// <summary>
        /// These last two members make the model-field family larger than the stored and computed
        /// field blocks of IEntityVisitor: 12 stored plus 6 computed plus these 2.
        /// </summary>
        T Get(TimeLineField entity);
        T Get(TableField entity);
    }

    /// <summary>
    /// Void twin of IModelFieldSwitch&lt;T&gt;, with the same twenty kinds in the same order. A new
    /// field kind belongs in both so that value-returning and void walkers stay in step.
    /// </summary>
    public interface IModelFieldVisitor
    {
        void Visit(FileModelField entity);
        void Visit(StringModelField entity);
        void Visit(RichTextModelField entity);
        void Visit(IntegerModelField entity);
        void Visit(RealModelField entity);
        void Visit(DateModelField entity);
        void Visit(DurationModelField entity);
        void Visit(BooleanModelField entity);
        void Visit(NomenclatureModelField entity);
        void Visit(IntegerReferenceModelField entity);
        void Visit(SingleInsertModelField entity);
        void Visit(MultipleInsertModelField entity);
        void Visit(ComputedIntegerModelField entity);
        void Visit(ComputedStringModelField entity);
        void Visit(ComputedRealModelField entity);
        void Visit(ComputedDateModelField entity);
        void Visit(ComputedDurationModelField entity);
        void Visit(ComputedBooleanModelField entity);
        void Visit(TimeLineField entity);
        void Visit(TableField entity);
    }

    /// <summary>
    /// Returns a T for four function kinds only. EventHandlerFunction and
    /// PostMessageHandlerFunction, present in IEntityVisitor, have no Get here, so a call with
    /// either of them as argument does not compile against this interface.
    /// </summary>
    public interface IFunctionSwitch<T>
    {
        T Get(LocalFunction entity);
        T Get(FormActionFunction entity);
        T Get(OnFormActionExecutedFunction entity);
        T Get(RemoteFunction entity);
    }

    /// <summary>
    /// Void twin of IFunctionSwitch&lt;T&gt;, with the same four function kinds and the same
    /// exclusions.
    /// </summary>
    public interface IFunctionVisitor
    {
        void Visit(LocalFunction entity);
        void Visit(FormActionFunction entity);
        void Visit(OnFormActionExecutedFunction entity);
        void Visit(RemoteFunction entity);
    }

    /// <summary>
    /// Returns a T per function parameter kind; the seven kinds match the parameter block of
    /// IEntityVisitor.
    /// </summary>
    public interface IFunctionParameterSwitch<T>
    {
        T Get(IntParameter entity);
        T Get(StringParameter entity);
        T Get(BooleanParameter entity);
        T Get(NomenclatureParameter entity);
        T Get(RealParameter entity);
        T Get(DateParameter entity);
        T Get(DurationParameter entity);
    }

    /// <summary>
    /// Void twin of IFunctionParameterSwitch&lt;T&gt; over the same seven parameter kinds.
    /// </summary>
    public interface IFunctionParameterVisitor
    {
        void Visit(IntParameter entity);
        void Visit(StringParameter entity);
        void Visit(BooleanParameter entity);
        void Visit(NomenclatureParameter entity);
        void Visit(RealParameter entity);
        void Visit(DateParameter entity);
        void Visit(DurationParameter entity);
    }

    /// <summary>
    /// Returns a T per variable kind. It has six members, one fewer than the parameter switch,
    /// because there is no nomenclature variable.
    /// </summary>
    public interface IFunctionVariableSwitch<T>
    {
        T Get(IntVariable entity);
        T Get(StringVariable entity);
        T Get(BooleanVariable entity);
        T Get(RealVariable entity);
        T Get(DateVariable entity);
        T Get(DurationVariable entity);
    }
    /// <summary>
    /// Void twin of IFunctionVariableSwitch&lt;T&gt; over the same six variable kinds.
    /// </summary>
    public interface IFunctionVariableVisitor
    {
        void Visit(IntVariable entity);
        void Visit(StringVariable entity);
        void Visit(BooleanVariable entity);
        void Visit(RealVariable entity);
        void Visit(DateVariable entity);
        void Visit(DurationVariable entity);
    }

    /// <summary>
    /// Returns a T for each of the three module parameter kinds.
    /// </summary>
    public interface IModuleParameterSwitch<T>
    {
        T Get(FormSelectionModuleParameter entity);
        T Get(FileModuleParameter entity);
        T Get(TextModuleParameter entity);
    }

    /// <summary>
    /// Void twin of IModuleParameterSwitch&lt;T&gt;.
    /// </summary>
    public interface IModuleParameterVisitor
    {
        void Visit(FormSelectionModuleParameter entity);
        void Visit(FileModuleParameter entity);
        void Visit(TextModuleParameter entity);
    }

    /// <summary>
    /// Void visitor over the seven field value kinds. It is declared before its switch twin, the
    /// reverse of the order used for the other pairs, which has no effect on dispatch.
    /// </summary>
    public interface IModelFieldValueVisitor
    {
        void Visit(StringModelFieldValue entity);
        void Visit(IntegerModelFieldValue entity);
        void Visit(RealModelFieldValue entity);
        void Visit(DateModelFieldValue entity);
        void Visit(DurationModelFieldValue entity);
        void Visit(BooleanModelFieldValue entity);
        void Visit(NomenclatureModelFieldValue entity);
    }

    /// <summary>
    /// Returns a T per field value kind. ModelValueSource, listed next to these in IEntityVisitor,
    /// is not included.
    /// </summary>
    public interface IModelFieldValueSwitch<T>
    {
        T Get(StringModelFieldValue entity);
        T Get(IntegerModelFieldValue entity);
        T Get(RealModelFieldValue entity);
        T Get(DateModelFieldValue entity);
        T Get(DurationModelFieldValue entity);
        T Get(BooleanModelFieldValue entity);
        T Get(NomenclatureModelFieldValue entity);
    }

    /// <summary>
    /// Void visitor over every expression kind, in the same order as the expression block of
    /// IEntityVisitor. An expression-only walker can implement this interface instead of the whole
    /// entity visitor.
    /// </summary>
    public interface IExpressionVisitor
    {
        void Visit(InPDFGenerationExpression entity);
        void Visit(SessionIdExpression entity);
        void Visit(SiteCodeExpression entity);
        void Visit(FicheIdExpression entity);
        void Visit(FicheIsNewExpression entity);
        void Visit(FicheIsChildExpression entity);
        void Visit(FicheParentIdExpression entity);
        void Visit(FicheDateCreationExpression entity);
        void Visit(FicheDateModificationExpression entity);
        void Visit(PatientIdExpression entity);
        void Visit(PatientFirstNameExpression entity);
        void Visit(PatientLastNameExpression entity);
        void Visit(PatientBirthdateExpression entity);
        void Visit(PatientSexeExpression entity);
        void Visit(PatientSituationExpression entity);
        void Visit(PatientIppExpression entity);
        void Visit(UserIdExpression entity);
        void Visit(UserFirstNameExpression entity);
        void Visit(UserLastNameExpression entity);
        void Visit(UserCompleteNameExpression entity);
        void Visit(UserTitleExpression entity);
        void Visit(UserFavoriteExpression entity);
        void Visit(ResponsabilityCenterCodeExpression entity);
        void Visit(ResponsabilityCenterNameExpression entity);
        void Visit(CurrentDateExpression entity);
        void Visit(CurrentDateTimeExpression entity);
        void Visit(CurrentTimeExpression entity);
        void Visit(InsertIndexExpression entity);
        void Visit(DialogModeExpression entity);
        void Visit(UploadedFileNameExpression entity);
        void Visit(FormulaireSelectionParametrageIsVisibleExpression entity);
        void Visit(DocumentSelectionIdExpression entity);
        void Visit(ToTimeStringExpression entity);
        void Visit(ToYearsExpression entity);
        void Visit(ToMonthsExpression entity);
        void Visit(ToDaysExpression entity);
        void Visit(ToHoursExpression entity);
        void Visit(ToMinutesExpression entity);
        void Visit(ToSecondsExpression entity);
        void Visit(ToHoursStringExpression entity);
        void Visit(ToMinutesStringExpression entity);
        void Visit(ToTotalDaysExpression entity);
        void Visit(ToTotalHoursExpression entity);
        void Visit(ToTotalMinutesExpression entity);
        void Visit(ToTotalSecondsExpression entity);
        void Visit(DatePartExpression entity);
        void Visit(HourPartExpression entity);
        void Visit(NegationExpression entity);
        void Visit(LogarithmExpression entity);
        void Visit(ExponentialExpression entity);
        void Visit(InsertItemCounterExpression entity);
        void Visit(GetLabelFromPracticianIdExpression entity);
        void Visit(AdditionExpression entity);
        void Visit(SubstractionExpression entity);
        void Visit(MultiplicationExpression entity);
        void Visit(DivisionExpression entity);
        void Visit(PowExpression entity);
        void Visit(ModuloExpression entity);
        void Visit(MultipleInsertIndexerExpression entity);
        void Visit(EqualExpression entity);
        void Visit(NotEqualExpression entity);
        void Visit(GreaterThanExpression entity);
        void Visit(LesserThanExpression entity);
        void Visit(GreaterThanOrEqualExpression entity);
        void Visit(LesserThanOrEqualExpression entity);
        void Visit(TruncateExpression entity);
        void Visit(RoundExpression entity);
        void Visit(DotExpression entity);
        void Visit(LogicalNegationExpression entity);
        void Visit(LogicalAndExpression entity);
        void Visit(LogicalOrExpression entity);
        void Visit(ContainsExpression entity);
        void Visit(ReplaceExpression entity);
        void Visit(SubstringExpression entity);
        void Visit(LengthExpression entity);
        void Visit(ToUpperCaseExpression entity);
        void Visit(ToLowerCaseExpression entity);
        void Visit(SumExpression entity);
        void Visit(ProductExpression entity);
        void Visit(AverageExpression entity);
        void Visit(ConcatenationExpression entity);
        void Visit(NullExpression entity);
        void Visit(TrueExpression entity);
        void Visit(FalseExpression entity);
        void Visit(NewLineExpression entity);
        void Visit(IntegerExpression entity);
        void Visit(RealExpression entity);
        void Visit(StringExpression entity);
        void Visit(TranslatedStringExpression entity);
        void Visit(TranslatedRichTextExpression entity);
        void Visit(DateExpression entity);
        void Visit(DurationExpression entity);
        void Visit(ConditionalExpression entity);
        void Visit(SwitchExpression entity);
        void Visit(CaseBlockExpression entity);
        void Visit(AgeExpression entity);
        void Visit(AddDaysExpression entity);
        void Visit(AddMonthsExpression entity);
        void Visit(AddYearsExpression entity);
        void Visit(FormatDateTimeExpression entity);
        void Visit(ModelFieldExpression entity);
        void Visit(NomenclatureItemExpression entity);
        void Visit(InsertExpression entity);
        void Visit(ParameterExpression entity);
        void Visit(CurrentNomenclatureExpression entity);
        void Visit(VariableExpression entity);
        /// <summary>
        /// The three identifier types are dispatched through the expression contracts as well. An
        /// expression implementation therefore has to supply bodies for them, as for any other
        /// member.
        /// </summary>
        void Visit(FieldIdentifier entity);
        void Visit(NomenclatureTitleIdentifier entity);
        void Visit(InsertTypeIdentifier entity);
        void Visit(SumMultipleInsertOperationExpression entity);
    }

    /// <summary>
    /// Value-returning twin of IExpressionVisitor, with one Get per expression kind. An evaluator
    /// or type checker can compute a T for each expression node, for example the value of an
    /// AdditionExpression, without storing partial results in fields.
    /// </summary>
    public interface IExpressionSwitch<T>
    {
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
        T Get(ConditionalExpression entity);
        T Get(SwitchExpression entity);
        T Get(CaseBlockExpression entity);
        T Get(AgeExpression entity);
        T Get(AddDaysExpression entity);
        T Get(AddMonthsExpression entity);
        T Get(AddYearsExpression entity);
        T Get(FormatDateTimeExpression entity);
        T Get(ModelFieldExpression entity);
        T Get(NomenclatureItemExpression entity);
        T Get(InsertExpression entity);
        T Get(ParameterExpression entity);
        T Get(CurrentNomenclatureExpression entity);
        T Get(VariableExpression entity);
        T Get(FieldIdentifier entity);
        T Get(NomenclatureTitleIdentifier entity);
        T Get(InsertTypeIdentifier entity);
        T Get(SumMultipleInsertOperationExpression entity);
    }

    /// <summary>
    /// Exposes the Model in scope through a single method. The signature does not rule out a null
    /// result or say whether repeated calls return the same instance.
    /// </summary>
    public interface IModelScope
    {
        Model GetModel();
    }
}
