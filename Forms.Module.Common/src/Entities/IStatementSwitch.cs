/*
 * Declares one Get overload for each statement entity type, so a caller can map any statement to a
 * value of type T without type tests or casts. Fifty-three statement types are listed, and an
 * implementation has to return a result for every one of them. Adding a statement type means
 * adding an overload here and in every implementation, and the compiler then flags any
 * implementation that lacks it. The overload is chosen at compile time from the static type of the
 * argument.
 */
namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// T is whatever result type an implementation picks; the interface puts no constraint on it,
    /// so it may be a value type or a reference type.
    /// </summary>
    public interface IStatementSwitch<T>
    {
        T Get(RaiseEventStatement entity);
        T Get(RaisePostMessageStatement entity);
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
        T Get(SaveStatement entity);
        T Get(ExecuteFormActionStatement entity);
        /// <summary>
        /// The four web service entities have no Statement suffix in their names, but they are
        /// listed and dispatched like the other statements.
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
        T Get(SetFunctionVariableValueStatement entity);
        T Get(ShowMessageStatement entity);
        T Get(ShowLoadingStatement entity);
        T Get(DeleteLoadingStatement entity);
        T Get(ConfirmationPopupStatement entity);
        T Get(AddInsertStatement entity);
        T Get(EditInsertStatement entity);
        T Get(SortInsertsStatement entity);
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
        /// <summary>
        /// Control-flow statements are listed beside the action statements; anything they nest is
        /// not handled by this interface, so each implementation decides whether to descend into
        /// it.
        /// </summary>
        T Get(ConditionalStatement entity);
        T Get(SwitchStatement entity);
        T Get(WhileStatement entity);
        T Get(IFrameStatement entity);
    }
}
