using Forms.Module.Contracts.Services.Easily;

namespace Forms.Module.Common.API
{
	/// <summary>
	/// Metadata search facade.
	/// </summary>
	public sealed class BelvotixService : ModuleAPIService
	{
		public BelvotixService(ModuleAPI moduleAPI)
			: base(moduleAPI)
		{
		}

		#region Métadonées 

		/// <summary>
		/// Permet de récupérer la liste des documents en se basant sur les clés de métadonées
		/// </summary>
		/// <param name="query">Infos de recherche</param>
		/// <returns>Retourne la liste des documents</returns>
		public BelvotixDocument[] GetDocuments(BelvotixQuery query)
		{
			// The query object is passed through; matching on metadata keys is done by the
			// service.
			return GetService<IBelvotixService>().GetDocuments(query);
		}

		#endregion 


	}
}
