/*
 * Delegates GetHash256 to the IBNAService resolved through GetService. The hashing of msg happens
 * entirely in that service.
 */
using Forms.Module.Contracts.Services.BNA;

namespace Forms.Module.Common.API
{
    public sealed class BNAService : ModuleAPIService
    {
        public BNAService(ModuleAPI moduleAPI) : base(moduleAPI)
        {
        }

        public string GetHash256(string msg)
        {
            return GetService<IBNAService>().GetHash256(msg);
        }
    }
}
