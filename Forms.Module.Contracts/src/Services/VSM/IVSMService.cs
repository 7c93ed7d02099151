using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.VSM
{
    /// <summary>
    /// Declares the VSM contract. It loads patient history items (antecedents, allergies,
    /// psychiatric disorders, risk factors, vaccinations and health risks) from lists of ids, plus
    /// no-allergy markers by patient id. All but the last method take an intervenant id, spelled
    /// intevenantId in most signatures.
    /// </summary>
    public interface IVSMService : IService
    {
        List<Antecedent> GetAntecedentByIds(List<int> idsAntecedent, int intevenantId);

        List<Allergie> GetAllergieByIds(List<int> idsAllergie, int intevenantId);

        List<TroublePsy> RecupererTroublePsyParIds(List<int> idsTroublePsys, int intervenantId);

        List<FacteurRisque> GetFacteurDeRisqueByIds(List<int> idsFacteurDeRisque, int intevenantId);

        List<StatutVaccinal> GetVaccinByIds (List<int> idsVaccin, int intevenantId);

        List<RisqueSanitaire> GetRisqueSanitaireByIds (List<int> idsRisqueSanitaire, int intevenantId);

        /// <summary>
        /// This method takes patient ids, not record ids.
        /// </summary>
        List<PatientPasAllergie> GetPatientPasAllergie (List<int> patientsId, int intevenantId);

        /// <summary>
        /// It receives ids grouped under string keys for antecedent types, and it takes no
        /// intervenant id.
        /// </summary>
        List<Antecedent> RecupererAntecedentsParListeIds(Dictionary<string, List<int>> dicoTypeAtcdIdsAtcd);
    }
}
