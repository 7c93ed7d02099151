/*
 * Fetches the tele-expertise message for a sheet id by forwarding to ISARAService, without using
 * the edition context.
 */
using Forms.Module.Contracts.Services.SARA;

namespace Forms.Module.Common.API
{
	public sealed class SARAService : ModuleAPIService
    {
		public SARAService(ModuleAPI moduleAPI)
			: base(moduleAPI)
		{
		}
        public SisraMessage RecupererMessageSaraTeleExpertise(int ficheId)
        {
            return this.GetService<ISARAService>().RecupererMessageSaraTeleExpertise(ficheId);
        }
    }
}
