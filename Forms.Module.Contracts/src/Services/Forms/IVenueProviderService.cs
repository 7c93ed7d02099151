namespace Forms.Module.Contracts.Services.Forms
{
    /// <summary>
    /// Service d'accès au venue du patient.
    /// </summary>
    public interface IVenueProviderService : IFormService
    {
        /// <summary>
        /// Returns the venue for the form context, as a string.
        /// </summary>
        string GetFormContextVenue();
    }
}
