/*
 * Passes an interface message (target dll, parameters, title and content) unchanged to
 * IInterfaceService.Send, without reading the edition context.
 */
using Forms.Module.Contracts.Services.Easily;

namespace Forms.Module.Common.API
{
	public sealed class InterfaceService : ModuleAPIService
	{
		public InterfaceService(ModuleAPI moduleAPI)
			: base(moduleAPI)
		{
		}

		#region Interface

		public void Send(string dll, InterfaceParameter[] parameters, string messageTitle, object content)
		{
			GetService<IInterfaceService>().Send(dll, parameters, messageTitle, content);
		}

		#endregion 
	}
}
