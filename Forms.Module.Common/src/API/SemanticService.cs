using Forms.Module.Contracts.Services.Easily;
using System.Collections.Generic;

namespace Forms.Module.Common.API
{
	/// <summary>
	/// Forwards semantic lookups of biology analyses to ISemanticService.
	/// </summary>
	public sealed class SemanticService : ModuleAPIService
	{
		public SemanticService(ModuleAPI moduleAPI)
			: base(moduleAPI)
		{
		}

		#region Analyses biologiques 

		/// <summary>
		/// Fonction permettant d'obtenir les analyses et code biologie d'un CR
		/// </summary>
		/// <param name="codesCr"></param>
		/// <returns></returns>
		public List<AnalyseBiologieGroupe> ObtenirGroupeAnalyseEtCodeBiologie(List<string> codesCr)
		{
			// The list of report codes is passed unchanged; results are grouped by analysis as the
			// service returns them.
			return GetService<ISemanticService>().ObtenirGroupeAnalyseEtCodeBiologie(codesCr);
		}

		#endregion
	}
}
