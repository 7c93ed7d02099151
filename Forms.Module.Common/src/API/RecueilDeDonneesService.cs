using Forms.Module.Contracts.Services.Easily;
using Forms.Module.Contracts.Services.RDD;

namespace Forms.Module.Common.API
{
    /// <summary>
    /// Data-collection facade for food aversions and nutrition information. Unlike its siblings,
    /// the class is not sealed.
    /// </summary>
    public class RecueilDeDonneesService : ModuleAPIService
    {
        public RecueilDeDonneesService(ModuleAPI moduleAPI)
            : base(moduleAPI)
        {
        }

        /// <summary>
        /// Fonction permettant d'enregistrer les aversions alimentaires
        /// </summary>
        /// <param name="aversion">Objet aversion </param>
        /// <param name="intervenantId">ID ref intervenant</param>
        /// <param name="ficheId">Numéro de la fiche</param>
        public void SauvegarderAversions(AversionAlimentaire aversion, int intervenantId, int ficheId)
		{
					// The practitioner and form ids are explicit parameters, not read from the
					// edition context.
					GetService<IRDDService>().SauvegarderAversions(aversion, intervenantId, ficheId);
		}
		/// <summary>
		/// Fonction permettant de récupérer les informations de nutrition du patient
		/// </summary>
		/// <param name="codeUf">Code de l'UF où on effectue le RDD</param>
		/// <param name="patientId">patientId ref</param>
		/// <param name="intervenantId">intervenantId ref</param>
		/// <returns>Les informations de nutrition</returns>
		public RDDNutrition RecupererInformationNutrition(string codeUf, int patientId, int intervenantId)
		{
			// The unit code is the unit where data collection takes place, forwarded with patient
			// and practitioner.
			return GetService<IRDDService>().RecupererInformationNutrition(codeUf, patientId, intervenantId);
		}
	}
}
