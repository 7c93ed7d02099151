/*
 * Declares the PRAD contract for reading moments of the day. GetAllBySite takes no site argument;
 * the UF variant takes a ufCode, and GetMomentById takes an id.
 */
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Prad
{
    public interface IPradService : IService
    {
        List<MomentJournee> GetAllBySite();
        List<MomentJournee> GetTousMomentsJourneeDeUfEtSite(string ufCode);
        MomentJournee GetMomentById(int id);
    }
}
