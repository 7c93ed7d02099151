/*
 * Wraps IBiologieService for forms and resolves the service through the inherited GetService on
 * every call. Most result queries, and the Ville insert and delete calls, add the current user id
 * from EditionContext.ContextData. Methods without a patientId parameter also take the patient
 * from there, and hospital queries further add the responsibility centre code. The BHR, analysis
 * request, group, discipline and biology result methods instead take every identifier from the
 * caller and read nothing from the context. No result is cached or reshaped here.
 */
using System;
using System.Collections.Generic;
using Forms.Module.Contracts.Services.Biologie;

namespace Forms.Module.Common.API
{
    public sealed class BiologieService : ModuleAPIService
    {
        public BiologieService(ModuleAPI moduleAPI)
            : base(moduleAPI)
        {
        }

        /// <summary>
        /// Both the patient and the user come from the edition context. A caller that omits
        /// gesteNonVisibles passes true.
        /// </summary>
        public ResultatExamen[] GetResultatsExamens(int nbJours, bool gesteNonVisibles = true)
        {
            return GetService<IBiologieService>().
                GetResultatsExamens(EditionContext.ContextData.PatientId, EditionContext.ContextData.UserId, nbJours, gesteNonVisibles);
        }

        /// <summary>
        /// The hospital variants send the context's ResponsabilityCenterCode along with the patient
        /// and user, which the Ville variants below never do.
        /// </summary>
        public Resultat GetLatestResultatHospitalier(List<CritereAnalyse> criteresAnalyse)
        {
            return GetService<IBiologieService>().
                GetLatestResultatHospitalier(criteresAnalyse, EditionContext.ContextData.PatientId, EditionContext.ContextData.UserId, EditionContext.ContextData.ResponsabilityCenterCode);
        }

        /// <summary>
        /// This overload and the next differ only in where the patient comes from. Here it is the
        /// context patient; in the next it is the explicit argument. The user and the centre code
        /// come from the context in both.
        /// </summary>
        public Resultat[] GetResultatsHospitalier(List<CritereAnalyse> criteresAnalyse, DateTime maxDate, int maxResult)
        {
            return GetService<IBiologieService>().
                GetResultatsHospitalier(criteresAnalyse, maxDate, maxResult, EditionContext.ContextData.PatientId, EditionContext.ContextData.UserId, EditionContext.ContextData.ResponsabilityCenterCode);
        }

        /// <summary>
        /// With an explicit patientId, a form can read another patient's hospital results while
        /// still acting as the context user and centre.
        /// </summary>
        public Resultat[] GetResultatsHospitalier(List<CritereAnalyse> criteresAnalyse, DateTime maxDate, int maxResult, int patientId)
        {
            return GetService<IBiologieService>().
                GetResultatsHospitalier(criteresAnalyse, maxDate, maxResult, patientId, EditionContext.ContextData.UserId, EditionContext.ContextData.ResponsabilityCenterCode);
        }

        /// <summary>
        /// The Ville lookups pass only the patient and user, with no responsibility centre code.
        /// </summary>
        public Resultat GetLatestResultatVille(List<CritereAnalyse> criteresAnalyse)
        {
            return GetService<IBiologieService>().GetLatestResultatVille(criteresAnalyse, EditionContext.ContextData.PatientId, EditionContext.ContextData.UserId);
        }

        public Resultat[] GetResultatsVille(List<CritereAnalyse> criteresAnalyse, DateTime maxDate, int maxResult)
        {
            return GetService<IBiologieService>().GetResultatsVille(criteresAnalyse, maxDate, maxResult, EditionContext.ContextData.PatientId, EditionContext.ContextData.UserId);
        }

        /// <summary>
        /// Like the hospital overload, only the patient is overridden; the user still comes from
        /// EditionContext.
        /// </summary>
        public Resultat[] GetResultatsVille(List<CritereAnalyse> criteresAnalyse, DateTime maxDate, int maxResult, int patientId)
        {
            return GetService<IBiologieService>().GetResultatsVille(criteresAnalyse, maxDate, maxResult, patientId, EditionContext.ContextData.UserId);
        }


        /// <summary>
        /// The caller chooses the patient, but the acting user is always the context user. Nothing
        /// is returned, so use InsertAndGetResultatVille when the new row's id is needed.
        /// </summary>
        public void InsertResultatVille(String analyseCode, string crCode, DateTime date, string value, string codeUnite, string commentaire, int patientId)
        {
            GetService<IBiologieService>().InsertResultatVille(analyseCode, crCode, date, value, codeUnite, commentaire, patientId, EditionContext.ContextData.UserId);
        }

        /// <summary>
        /// The nullable id comes straight from the service, so callers must handle null.
        /// </summary>
        public int? InsertAndGetResultatVille(String analyseCode, string crCode, DateTime date, string value, string codeUnite, string commentaire, int patientId)
        {
            return GetService<IBiologieService>().InsertAndGetResultatVille(analyseCode, crCode, date, value, codeUnite, commentaire, patientId, EditionContext.ContextData.UserId);
        }

        /// <summary>
        /// The deletion is attributed to the context user id; only the result id is supplied by the
        /// caller.
        /// </summary>
        public void DeleteResultatVille(int resultatId)
        {
            GetService<IBiologieService>().DeleteResultatVille(resultatId, EditionContext.ContextData.UserId);
        }

        /// <summary>
        /// From here on, every identifier (patient, centre, intervenant) is passed in by the
        /// caller, and EditionContext is not consulted.
        /// </summary>
        public bool IsBhrExistByPatientId(int patientId, DateTime date)
        {
            return GetService<IBiologieService>().IsBhrExistByPatientId(patientId, date);
        }

        public InformationsBhr GetInformationsBhrByPatientId(int patientId, DateTime date)
        {
            return GetService<IBiologieService>().GetInformationsBhrByPatientId(patientId, date);
        }

        public List<DemandeAnalyse> RecupererDemandesAnalyse(string motsARechercher, string etsCode, bool prescriptible, bool estContientTous, AnalyseLoadSetting[] selecteurs)
        {
            return GetService<IBiologieService>().RecupererDemandesAnalyse(motsARechercher, etsCode, prescriptible, estContientTous, selecteurs);
        }

        public List<Groupe> RecupererGroupes(string motsARechercher, string etsCode, bool prescriptible, AnalyseLoadSetting[] selecteurs)
        {
            return GetService<IBiologieService>().RecupererGroupes(motsARechercher, etsCode, prescriptible, selecteurs);
        }

        public List<ResultatBiologie> GetResultatsBiologie(int patientId, int intervenantId, string crCode, DateTime dateDebut, DateTime dateFin)
        {
            return GetService<IBiologieService>().GetResultatsBiologie(patientId, intervenantId, crCode, dateDebut, dateFin);
        }

        public DemandesResultat RecupererDemandesResultats(CategorieAnalyse categorie, List<String> demandes, string crCode, int intervenantId)
        {
            return GetService<IBiologieService>().RecupererDemandesResultats(categorie, demandes, crCode, intervenantId);
        }

        /// <summary>
        /// seed, the element list and the date range are forwarded as given; any meaning of seed is
        /// defined by IBiologieService.
        /// </summary>
        public ResultatsAnalyse RecupererResultatsAnalysesParTypesAnalyses(CategorieAnalyse categorie, int seed, List<String> elements, string crCode, int intervenantId, int patientId, DateTime dateDebut, DateTime dateFin)
        {
            return GetService<IBiologieService>().RecupererResultatsAnalysesParTypesAnalyses(categorie, seed, elements, crCode, intervenantId, patientId, dateDebut, dateFin);
        }

        public Disciplines RecupererTypesAnalysesRegroupesParDiscipline(int seed, int patientId, string umCode, int intervenantId, DateTime dateDebut, DateTime dateFin)
        {
            return GetService<IBiologieService>().RecupererTypesAnalysesRegroupesParDiscipline(seed, patientId, umCode, intervenantId, dateDebut, dateFin);
        }
    }
}
