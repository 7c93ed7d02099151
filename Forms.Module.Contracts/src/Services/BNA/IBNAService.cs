/*
 * Single-method service that returns the GetHash256 string for a message string.
 */
namespace Forms.Module.Contracts.Services.BNA
{
    public interface IBNAService : IService
    {
        string GetHash256(string msg);
    }
}
