namespace Forms.Module.Contracts.Services.Forms
{
    /// <summary>
    /// Service d'accès au centre de responsabilité de la fiche.
    /// </summary>
    public interface IResponsabilityCenterProviderService : IFormService
    {
        /// <summary>
        /// Returns the code of the form's responsibility centre.
        /// </summary>
        string GetFormContextResponsabilityCenter();
    }
}
