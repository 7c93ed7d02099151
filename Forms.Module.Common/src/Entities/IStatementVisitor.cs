/*
 * Side-effect counterpart of IStatementSwitch: it lists the same fifty-three statement types in
 * the same order, but each Visit returns nothing. Implementations act directly or gather state in
 * their own fields while statements are passed to them one at a time. Keep this list and the
 * switch list in step. A type added to only one of them can be handled through only one of the two
 * dispatch styles.
 */
namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// No value flows back to the caller, so an implementation that builds a result across several
    /// Visit calls must hold that result itself and expose it some other way.
    /// </summary>
    public interface IStatementVisitor
    {
        /// <summary>
        /// There is one overload per concrete statement type, and the compiler picks it from the
        /// argument's static type, so a caller needs the exact statement type in hand.
        /// </summary>
        void Visit(RaiseEventStatement entity);
        void Visit(RaisePostMessageStatement entity);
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
        void Visit(SaveStatement entity);
        void Visit(ExecuteFormActionStatement entity);
        /// <summary>
        /// These web service calls are visited like any other statement, even though their type
        /// names lack the Statement suffix.
        /// </summary>
        void Visit(CallKelimWebService entity);
        void Visit(CallSynapseWebService entity);
        void Visit(GetSynapseWebService entity);
        void Visit(CallFrancePCIWebService entity);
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
        void Visit(SetFunctionVariableValueStatement entity);
        void Visit(ShowMessageStatement entity);
        void Visit(ShowLoadingStatement entity);
        void Visit(DeleteLoadingStatement entity);
        void Visit(ConfirmationPopupStatement entity);
        void Visit(AddInsertStatement entity);
        void Visit(EditInsertStatement entity);
        void Visit(SortInsertsStatement entity);
        void Visit(ShowViewStatement entity);
        void Visit(CloseViewStatement entity);
        void Visit(UploadFileStatement entity);
        void Visit(DownloadFileStatement entity);
        void Visit(DeleteFileStatement entity);
        void Visit(UploadBelvotixChildFileStatement entity);
        void Visit(DownloadBelvotixChildFileStatement entity);
        void Visit(DeleteBelvotixChildFileStatement entity);
        void Visit(PrintViewStatement entity);
        void Visit(PrintLetterOnServerStatement entity);
        void Visit(PrintMultiplesModelsStatement entity);
        /// <summary>
        /// Conditional, switch and while statements are visited by the same single call; this
        /// interface does not make the visitor walk any statements they contain.
        /// </summary>
        void Visit(ConditionalStatement entity);
        void Visit(SwitchStatement entity);
        void Visit(WhileStatement entity);
        void Visit(IFrameStatement entity);
    }
}
