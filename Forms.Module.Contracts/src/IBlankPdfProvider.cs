/*
 * Service that renders a view as a blank PDF, returned as a byte array.
 */
using Forms.Module.Contracts.Services;

namespace Forms.Module.Contracts
{
    public interface IBlankPdfProvider : IService
    {
        byte[] GetViewAsBlankPdf(bool resetMultipleInsertion);
    }
}
