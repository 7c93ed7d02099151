using System.Collections.Generic;
using Forms.Module.Contracts.Services.Prad;

namespace Forms.Module.Common.API
{
	/// <summary>
	/// Meal-time slot facade.
	/// </summary>
	public sealed class PradService : ModuleAPIService
	{
		public PradService(ModuleAPI moduleAPI)
			: base(moduleAPI)
		{
		}

		#region PRAD

		/// <summary>
		/// Obtenir tous les moments de journée
		/// </summary>
		/// <returns>Liste des moments de journée</returns>
		public List<MomentJournee> GetAllBySite()
		{
			// Takes no site argument; the site scoping implied by the name is left to the service.
			return GetService<IPradService>().GetAllBySite();
		}

		/// <summary>
		/// Méthode pour obtenir tous les moments de journée par site et uf
		/// </summary>
		/// <param name="ufCode"> Code uf</param>
		/// <returns>Moments de journée</returns>
		public List<MomentJournee> GetTousMomentsJourneeDeUfEtSite(string ufCode)
		{
			// Slots for the given unit, scoped by site as the name states.
			return GetService<IPradService>().GetTousMomentsJourneeDeUfEtSite(ufCode);
			}

        /// <summary>
        /// Permet d'obtenir un moment de journée via son ID
        /// </summary>
        /// <param name="id">Identifiant du moment de journée</param>
        /// <returns>Moment de journée cherchée</returns>
        public MomentJournee GetMomentById(int id)
        {
            // Single-slot lookup by id, forwarded unchanged.
            return GetService<IPradService>().GetMomentById(id);
        }

        #endregion 

    }
}
