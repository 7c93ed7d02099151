/*
 * Service that returns error messages as a string array.
 */
using Forms.Module.Contracts.Services;

namespace Forms.Module.Contracts
{
    public interface IErrorsProvider : IService
    {
        string[] GetErrors();
    }
}
