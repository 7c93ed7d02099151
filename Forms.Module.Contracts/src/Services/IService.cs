namespace Forms.Module.Contracts.Services
{
    /// <summary>
    /// Marker of the services that an edition context hands to a module (IEditionContext.GetService).
    /// </summary>
    public interface IService
    {
    }
}
