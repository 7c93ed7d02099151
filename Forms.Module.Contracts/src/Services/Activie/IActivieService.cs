/*
 * Service that returns a ResumeActiviePatient for an int patient id.
 */
namespace Forms.Module.Contracts.Services.Activie
{
    public interface IActivieService : IService
    {
        ResumeActiviePatient RecupererResumeActiviePatient(int idPatient);
    }
}
