/*
 * Redeclares CanContainsPatientActivity, hiding the one in IFormService, and overloads
 * GetPatientActivities with an ActionType parameter.
 */
using Forms.Module.Contracts.Services.Easily;

namespace Forms.Module.Contracts.Services.Forms
{
    public interface IPatientActivityService : IFormService
    {
        bool CanContainsPatientActivity { get; }

        PatientActivity[] GetPatientActivities(ActionType actionType);
    }
}
