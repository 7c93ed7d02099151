/*
 * Standalone interface offering SerializeAllContext; it does not extend IEditionContext.
 */
namespace Forms.Module.Contracts
{
    public interface IEditionContextAllContextSerialization
    {
        string SerializeAllContext();
    }
}
