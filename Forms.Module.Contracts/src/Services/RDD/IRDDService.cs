/*
 * Declares the RDD contract for saving a food aversion against a fiche and reading nutrition data
 * for a patient within a UF.
 */
using Forms.Module.Contracts.Services.Easily;

namespace Forms.Module.Contracts.Services.RDD
{
    public interface IRDDService : IService
    {
        void SauvegarderAversions(AversionAlimentaire aversion, int intervenantId, int ficheId);
        RDDNutrition RecupererInformationNutrition(string codeUf, int patientId, int intervenantId);
    }
}
