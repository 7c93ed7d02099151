namespace Forms.Module.Common.API
{
	/// <summary>
	/// Loads practitioners into the edition context instead of calling a back-end service.
	/// </summary>
	public sealed class LoaderService : ModuleAPIService
	{
		public LoaderService(ModuleAPI moduleAPI)
			: base(moduleAPI)
		{
		}

		/// <summary>
		/// Permet le chargement d'un intervenant
		/// </summary>
		/// <param name="intervenantId">L'identifiant de l'intervenant</param>
		public void LoadIntervenant(int intervenantId)
		{
			// Acts on the shared EditionContext, so later reads of practitioner data within this
			// edition can see the result.
			EditionContext.LoadPractician(intervenantId);
		}

		/// <summary>
		/// Permet le chargement d'intervenants
		/// </summary>
		/// <param name="intervenantIds">Les identifiants des intervenants</param>
		public void LoadIntervenants(int[] intervenantIds)
		{
			// Array form of LoadIntervenant, delegated in one call.
			EditionContext.LoadPracticians(intervenantIds);
		}
	}
}
