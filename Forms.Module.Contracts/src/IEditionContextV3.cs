/*
 * Extends IEditionContextV2 with OnDemand, which takes its parameters as an ObjectNode.
 */
namespace Forms.Module.Contracts
{
    public interface IEditionContextV3 : IEditionContextV2
    {
        void OnDemand(ObjectNode parameters);
    }
}
