
/*
 * Declares the logging contract, with one method per level, each taking a LogOptions argument.
 */
namespace Forms.Module.Contracts.Services.Logger
{
    public interface ILoggerService : IService
    {
        void Info(LogOptions options);

        void Warning(LogOptions options);

        void Debug(LogOptions options);
        void Error(LogOptions options);
    }
}
