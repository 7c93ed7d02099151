
/*
 * Declares the SARA contract: it fetches a SisraMessage for a fiche id.
 */
namespace Forms.Module.Contracts.Services.SARA
{
    public interface ISARAService : IService
    {
        SisraMessage RecupererMessageSaraTeleExpertise(int ficheId);
    }
}
