/*
 * Returns the token string produced by the session's ISynapseService. The form passes nothing in.
 */
using Forms.Module.Contracts.Services.Synapse;

namespace Forms.Module.Common.API
{
    public sealed class SynapseService : ModuleAPIService
    {
        public SynapseService(ModuleAPI moduleAPI) : base(moduleAPI)
        {
        }

        public string GenererJetonJwtSynapse()
        {
            return GetService<ISynapseService>().GenererJetonJwtSynapse();
        }
    }
}
