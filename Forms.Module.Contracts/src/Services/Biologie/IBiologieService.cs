/*
 * Result service for a patient; most of its methods also take an intervenantId. Results come in
 * Hospitalier and Ville variants, each with a latest-result method and a list method bounded by
 * maxDate and maxResult. Only the Ville side offers insert and delete. Other methods cover BHR
 * checks, searches for analyses and groups, and result lookups by category.
 */
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Biologie
{
    public interface IBiologieService : IService
    {
        ResultatExamen[] GetResultatsExamens(int patientId, int intervenantId, int nbJours, bool gestesNonVisibles);

        /// <summary>
        /// Unlike the Ville pair below it, the Hospitalier pair also takes a
        /// centreResponsabiliteCode.
        /// </summary>
        Resultat GetLatestResultatHospitalier(List<CritereAnalyse> criteresAnalyse, int patientId, int intervenantId, string centreResponsabiliteCode);
        Resultat[] GetResultatsHospitalier(List<CritereAnalyse> criteresAnalyse, System.DateTime maxDate, int maxResult, int patientId, int intervenantId, string centreResponsabiliteCode);
        
        Resultat GetLatestResultatVille(List<CritereAnalyse> criteresAnalyse, int patientId, int intervenantId);
        Resultat[] GetResultatsVille(List<CritereAnalyse> criteresAnalyse, System.DateTime maxDate, int maxResult, int patientId, int intervenantId);
        void InsertResultatVille(string analyseCode, string crCode, System.DateTime date, string value, string codeUnite, string commentaire, int patientId, int intervenantId);
        /// <summary>
        /// Takes the same arguments as InsertResultatVille but returns int?, which may be null by
        /// its type; the int matches the type of DeleteResultatVille's resultatId.
        /// </summary>
        System.Nullable<int> InsertAndGetResultatVille(string analyseCode, string crCode, System.DateTime date, string value, string codeUnite, string commentaire, int patientId, int intervenantId);
        void DeleteResultatVille(int resultatId, int intervenantId);

        bool IsBhrExistByPatientId(int patientId, System.DateTime date);

        InformationsBhr GetInformationsBhrByPatientId(int patientId, System.DateTime date);
        
        List<DemandeAnalyse> RecupererDemandesAnalyse(string motsARechercher, string etsCode, bool prescriptible, bool estContientTous, AnalyseLoadSetting[] selecteurs);
        List<Groupe> RecupererGroupes(string motsARechercher, string etsCode, bool prescriptible, AnalyseLoadSetting[] selecteurs);
        List<ResultatBiologie> GetResultatsBiologie(int patientId, int intervenantId, string crCode, System.DateTime dateDebut, System.DateTime dateFin);
        /// <summary>
        /// CategorieAnalyse starts at 1, so passing its default value 0 names no category.
        /// </summary>
        DemandesResultat RecupererDemandesResultats(CategorieAnalyse categorie, List<string> demandes, string crCode, int intervenantId);
        ResultatsAnalyse RecupererResultatsAnalysesParTypesAnalyses(CategorieAnalyse categorie, int seed, List<string> elements, string crCode, int intervenantId, int patientId, System.DateTime dateDebut, System.DateTime dateFin);

        Disciplines RecupererTypesAnalysesRegroupesParDiscipline(int seed, int patientId, string umCode, int intervenantId, System.DateTime dateDebut, System.DateTime dateFin);
    }
}
