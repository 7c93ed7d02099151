using Forms.Module.Contracts.Services.Easily;

namespace Forms.Module.Contracts.Services.Forms
{
    /// <summary>
    /// Service d'accès aux antécédents du patient.
    /// </summary>
    public interface IPatientAntecedentService : IFormService
    {
        /// <summary>
        /// Tells the host whether GetPatientAntecedents applies to this form.
        /// </summary>
        bool CanContainsPatientAntecedent { get; }

        Antecedent[] GetPatientAntecedents();
    }
}
