/*
 * Forwards creation or update of a target to the session's ITransmissionCibleeService. The current
 * user and patient are taken from the opening context, so forms give only the venue and the
 * content.
 */
using Forms.Module.Contracts;
using Forms.Module.Contracts.Services.TC;

namespace Forms.Module.Common.API
{
    public sealed class TransmissionCibleeService : ModuleAPIService
    {
        public TransmissionCibleeService(ModuleAPI moduleAPI) : base(moduleAPI)
        {
        }

        /// <summary>
        /// dominhoFicheId may be null and is passed on as it is.
        /// </summary>
        public void CreateOrUpdateMacroCible(int venueId, string catLibelle, string enonce, int? dominhoFicheId)
        {
            GetService<ITransmissionCibleeService>().CreateOrUpdateMacroCible(EditionContext.ContextData.UserId, EditionContext.ContextData.PatientId, venueId, catLibelle, enonce, dominhoFicheId);
        }
        
        public void CreateOrUpdateCible(int venueId, string catLibelle, string donnees, string actions, string resultats)
        {
            GetService<ITransmissionCibleeService>().CreateOrUpdateCible(EditionContext.ContextData.UserId, EditionContext.ContextData.PatientId, venueId, catLibelle, donnees, actions, resultats);
        }
    }
}
