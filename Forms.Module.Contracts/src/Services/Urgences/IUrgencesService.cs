
/*
 * Declares the emergency-unit contract: it checks for a recent ASUR record for a patient and reads
 * a record's data by dossier id.
 */
namespace Forms.Module.Contracts.Services.Urgences
{
    public interface IUrgencesService : IService
    {
        DossierAsurRecent ExisteDossierAsurRecent(int patientId);
        DonneesDossierAsur RecupererDonneesDossierAsur(int dossierId);
    }
}
