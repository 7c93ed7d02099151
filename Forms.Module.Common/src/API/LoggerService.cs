/*
 * Forwards log entries at four levels (info, warning, debug and error) to ILoggerService, passing
 * each LogOptions unchanged to the matching method.
 */
using Forms.Module.Contracts.Services.Logger;

namespace Forms.Module.Common.API
{
	public sealed class LoggerService :  ModuleAPIService
	{

		public LoggerService(ModuleAPI moduleAPI)
			: base(moduleAPI)
		{ }

		public void Info(LogOptions options)
		{
			GetService<ILoggerService>().Info(options);
		}

		public void Warning(LogOptions options)
		{
			GetService<ILoggerService>().Warning(options);
		}

		public void Debug(LogOptions options)
		{
			GetService<ILoggerService>().Debug(options);
		}

		public void Error(LogOptions options)
		{
			GetService<ILoggerService>().Error(options);
		}
	}
}
