/*
 * Contract for one editing session over a form view, identified by a Guid. Data goes in through
 * SetData, tagged with an ActionType, and comes out through GetData. The session can also be
 * rendered as model XML, HTML or PDF, or turned into a string by Serialize.
 */
using Forms.Module.Contracts.Services;
using System;

namespace Forms.Module.Contracts
{
    public interface IEditionContext
    {
        Guid Id { get; }
        void SetData(ObjectNode data, ActionType actionType);
        ObjectNode GetData();
        bool HasError { get; }
        string[] GetWarnings();
        string GetModelAsXml(bool ignorePracticians);
        string GetViewAsHtml();
        string GetViewAsHtml(int customWidth);
        byte[] GetViewAsPdf();
        Guid[] GetUsedNomenclatureItems();
        string Serialize();
        void OnCreate(ObjectNode parameters);
        void OnEdit(ObjectNode parameters);
        void OnFicheSaved();
        void OnFicheValidated();

        bool CanContainsFile { get; }
        Guid[] GetFileIdentifiers();

        void CallFunction(IExecutionContext context, string name, ObjectNode parameters);

        ModelBookmarkValueCollection GetModelBookmarkValues();

        /// <summary>
        /// Any IService satisfies this constraint, including IBlankPdfProvider, IErrorsProvider,
        /// IHtmlForTouchDeviceProvider and ISerializedPrintingElementsProvider.
        /// </summary>
        T GetService<T>() where T : class, IService;
    }
}
