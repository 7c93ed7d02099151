using Forms.Module.Contracts;
using Forms.Module.Contracts.Services.Tempete;
using System.Collections.Generic;

namespace Forms.Module.Common.API
{
    /// <summary>
    /// Api du module tempete
    /// </summary>
    public sealed class TempeteService : ModuleAPIService
    {
        public TempeteService(ModuleAPI moduleAPI) : base(moduleAPI) { }

        /// <summary>
        /// Renvoie la liste des antécédents pour le patient donné
        /// </summary>
        /// <returns>Liste des antécédents</returns>
        public List<AntecedentTransfusion> GetAntecedentsTransfusionByPatient(int patientId)
        {
            // The patient id comes from the caller, not from the edition context, so a form can
            // query any patient.
            return GetService<ITempeteService>().GetAntecedentsTransfusionByPatient(patientId);
        }

        /// <summary>
        /// Creation d'un Intervention DPC
        /// </summary>
        /// <param name="DPCCode">Le code de la DPC</param>
        /// <param name="valeur">La valeur du résultat de la DPC</param>
        /// <returns>L'id de l'Intervention Created</returns>
        public int CreerInterventionDPC(string DPCCode, string valeur, int venueId, string ufCode, int? reuseIntervention, string commentaire)
        {
            // Patient and user ids are taken from the edition context, not from the caller, so the
            // intervention is always created for the patient and user of the open form. The caller
            // supplies only the venue and the unit code.
            return GetService<ITempeteService>().CreerInterventionDPC(EditionContext.ContextData.PatientId, DPCCode, valeur, EditionContext.ContextData.UserId, venueId, ufCode, reuseIntervention, commentaire);
        }
    }
}
