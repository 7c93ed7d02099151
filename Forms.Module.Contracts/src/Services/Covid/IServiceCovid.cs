/*
 * Passes a PatientConfirmeCovid for one intervenant and fiche and returns nothing to the caller.
 */
using Forms.Module.Contracts.Services.Easily;

namespace Forms.Module.Contracts.Services.Covid
{
    public interface IServiceCovid : IService
    {
        void TransmettreCasContact(int intervenantId, int ficheId, PatientConfirmeCovid pcc);
    }
}
