/*
 * Declares the Synapse contract: one parameterless method that returns a token as a string.
 */
namespace Forms.Module.Contracts.Services.Synapse
{
    public interface ISynapseService : IService
    {
        string GenererJetonJwtSynapse();
    }
}
