/*
 * Gives forms bulk lookups of Antecedent, Allergie, TroublePsy, FacteurRisque, StatutVaccinal and
 * RisqueSanitaire items from lists of ids. Each lookup is forwarded to the session's IVSMService.
 * Most methods take the intervenant id from the caller, but the two methods marked below differ.
 */
using System.Collections.Generic;
using Forms.Module.Contracts.Services.VSM;

namespace Forms.Module.Common.API
{
    public class VSMService : ModuleAPIService
    {
        public VSMService(ModuleAPI moduleAPI) : base(moduleAPI)
        {
        }
        
        public List<Antecedent> GetAntecedentByIds(List<int> idsAntecedent, int intevenantId)
        {
            return GetService<IVSMService>().GetAntecedentByIds(idsAntecedent, intevenantId);
        }

        public List<Allergie> GetAllergieByIds(List<int> idsAllergie, int intevenantId)
        {
            return GetService<IVSMService>().GetAllergieByIds(idsAllergie, intevenantId);
        }

        /// <summary>
        /// Unlike its siblings, this method takes no intervenant parameter. It passes the opening
        /// context's UserId instead.
        /// </summary>
        public List<TroublePsy> RecupererTroublePsyParIds(List<int> idsTroublePsys)
        {
            return GetService<IVSMService>().RecupererTroublePsyParIds(idsTroublePsys, EditionContext.ContextData.UserId);
        }
        
        public List<FacteurRisque> GetFacteurDeRisqueByIds(List<int> idsFacteurDeRisque, int intevenantId)
        {
            return GetService<IVSMService>().GetFacteurDeRisqueByIds(idsFacteurDeRisque, intevenantId);
        }

        public List<StatutVaccinal> GetVaccinByIds(List<int> idsVaccin, int intevenantId)
        {
            return GetService<IVSMService>().GetVaccinByIds(idsVaccin, intevenantId);
        }

        public List<RisqueSanitaire> GetRisqueSanitaireByIds(List<int> idsRisqueSanitaire, int intevenantId)
        {
            return GetService<IVSMService>().GetRisqueSanitaireByIds(idsRisqueSanitaire, intevenantId);
        }

        /// <summary>
        /// The ids here are patient ids, not item ids.
        /// </summary>
        public List<PatientPasAllergie> GetPatientPasAllergie(List<int> patientsId, int intevenantId)
        {
            return GetService<IVSMService>().GetPatientPasAllergie(patientsId, intevenantId);
        }

        /// <summary>
        /// The ids are grouped per type key in the dictionary. No user or intervenant id is sent.
        /// </summary>
        public List<Antecedent> RecupererAntecedentsParListeIds(Dictionary<string, List<int>> dicoTypeAtcdIdsAtcd)
        {
            return GetService<IVSMService>().RecupererAntecedentsParListeIds(dicoTypeAtcdIdsAtcd);
        }
    }
}
