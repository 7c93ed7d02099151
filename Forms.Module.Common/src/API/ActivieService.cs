/*
 * Returns the ResumeActiviePatient for a patient id by delegating to the IActivieService resolved
 * through the inherited GetService, with no processing of its own.
 */
using Forms.Module.Contracts.Services.Acte;
using Forms.Module.Contracts.Services.Activie;

namespace Forms.Module.Common.API
{
        public sealed class ActivieService : ModuleAPIService
        {
            public ActivieService(ModuleAPI moduleAPI)
                : base(moduleAPI)
            {
            }
            public ResumeActiviePatient RecupererResumeActiviePatient(int idPatient)
            {
                return GetService<IActivieService>().RecupererResumeActiviePatient(idPatient);
            }
        }
}
