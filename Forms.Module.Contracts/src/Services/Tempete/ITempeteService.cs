using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Tempete
{
    /// <summary>
    /// CreerInterventionDPC takes a nullable reuseIntervention and returns an int identifier.
    /// </summary>
    public interface ITempeteService : IService
    {
        /// <summary>
        /// Méthode permettant de récupérer les antécentes transfusionnels d'un patient 
        /// </summary>
        /// <returns>Liste des antécédents transfusionnels du patient donnée en paramètre</returns>
        List<AntecedentTransfusion> GetAntecedentsTransfusionByPatient(int patientId);

        /// <summary>
        /// Méthode permettant de créer une DPC
        /// </summary>
        /// <returns>L'identifiant récupéré de la génération</returns>
        int CreerInterventionDPC(int patientId, string DPCCode, string valeur, int userId, int venueId, string ufCode, int? reuseIntervention, string commentaire);
    }
}
