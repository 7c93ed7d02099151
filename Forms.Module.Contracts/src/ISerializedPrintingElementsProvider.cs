/*
 * Service that returns a view's printing elements as serialized bytes.
 */
using Forms.Module.Contracts.Services;

namespace Forms.Module.Contracts
{
    public interface ISerializedPrintingElementsProvider : IService
    {
        byte[] GetViewAsSerializedElements();
    }
}
