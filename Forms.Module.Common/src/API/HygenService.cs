using Forms.Module.Contracts.Services.Hygen;

namespace Forms.Module.Common.API
{
	/// <summary>
	/// Thin facade that forwards Hygen requests to the registered IHygenService.
	/// </summary>
	public sealed class HygenService : ModuleAPIService
	{
		public HygenService(ModuleAPI moduleAPI)
			: base(moduleAPI)
		{
		}

        #region Hygen

        /// <summary>
        /// Permet de générer un numero de demande Hygen pour cette fiche
        /// sinon récupère le numero de demande hygen lié à cette fiche.
        /// </summary>
        /// <param name="idFiche"></param>
        /// <returns></returns>
        public string GenererNumeroDemandeHygen(int idFiche)
		{
			// The request number is either created or fetched, depending on whether this form
			// already has one.
			return GetService<IHygenService>().GenererNumeroDemandeHygen(idFiche);
		}

		#endregion 

	}
}
