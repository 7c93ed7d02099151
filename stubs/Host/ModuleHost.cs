// Stand-in: the forms host (a server of the maker's, not at hand). This is the IModuleHost a module is started
// with, and the back-end services its jobs ask for through EditionContext.GetService (which falls back to the
// host): IVSMService from a JSON data file, ILoggerService to a text writer. It answers from what it is given;
// a member that no job reaches throws NotSupportedException naming itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web.Script.Serialization;
using Forms.Module.Contracts;
using Forms.Module.Contracts.Query;
using Forms.Module.Contracts.Services.Logger;
using Forms.Module.Contracts.Services.VSM;

namespace Forms.Host
{
    /// <summary>
    /// The host's side of a module: resource addresses, stored fiches, text module parameters, the VSM records
    /// and the log.
    /// </summary>
    public sealed class ModuleHost : IModuleHost, IVSMService, ILoggerService
    {
        /// <summary>
        /// Shape of the VSM data file: {"Antecedents":[…],"Allergies":[…],"TroublesPsy":[…]}, each record with the
        /// properties of its Contracts class.
        /// </summary>
        public sealed class VsmData
        {
            public List<Antecedent> Antecedents { get; set; }
            public List<Allergie> Allergies { get; set; }
            public List<TroublePsy> TroublesPsy { get; set; }
        }

        private readonly List<FormItem> m_fiches = new List<FormItem>();
        private readonly Dictionary<string, string> m_textParameters = new Dictionary<string, string>();
        private readonly VsmData m_vsm;
        private readonly TextWriter m_log;

        /// <summary>
        /// Without a VSM data file, the VSM service fails as an unreachable back end would.
        /// </summary>
        public ModuleHost(string vsmFile, TextWriter log)
        {
            m_vsm = vsmFile == null ? null : new JavaScriptSerializer().Deserialize<VsmData>(File.ReadAllText(vsmFile));
            m_log = log;
        }

        /// <summary>
        /// Keeps a stored fiche, as the host's database would; GetFormItems answers from these.
        /// </summary>
        public void Store(FormItem fiche)
        {
            m_fiches.Add(fiche);
        }

        #region IModuleHost

        public string GetResourceUrl(IResource resource)
        {
            return "/resources/" + Uri.EscapeDataString(resource.Name);
        }

        /// <summary>
        /// The stored fiches of the queried forms; the query's condition is not evaluated.
        /// </summary>
        public FormItem[] GetFormItems(FormQuery query)
        {
            return m_fiches.Where(f => query.FormIds == null || query.FormIds.Contains(f.FormId)).ToArray();
        }

        /// <summary>
        /// No child fiche exists: one null a view.
        /// </summary>
        public int?[] GetExistingFormItemsByView(int ficheMereId, Guid[] viewIds)
        {
            return new int?[viewIds.Length];
        }

        public int?[] GetExistingFormItemsByParameters(int ficheMereId, Guid[] parameterIds)
        {
            return new int?[parameterIds.Length];
        }

        public string GetTextModuleParameterValue(ITextModuleParameter parameter, Guid? dossierSpecialiteId, string centreResponsabiliteCode)
        {
            string value;
            return m_textParameters.TryGetValue(Key(parameter, dossierSpecialiteId, centreResponsabiliteCode), out value) ? value : null;
        }

        public void SetTextModuleParameterValue(ITextModuleParameter parameter, string value, Guid? dossierSpecialiteId, string centreResponsabiliteCode)
        {
            m_textParameters[Key(parameter, dossierSpecialiteId, centreResponsabiliteCode)] = value;
        }

        private static string Key(IModuleParameter parameter, Guid? dossierSpecialiteId, string centreResponsabiliteCode)
        {
            return parameter.Id + "|" + dossierSpecialiteId + "|" + centreResponsabiliteCode;
        }

        public object GetService(Type serviceType) { throw Unreached(); }
        public NomenclatureItem[][] GetNomenclatureItems(INomenclature[] nomenclatures, Guid? dossierSpecialiteId, string centreResponsabilitecode) { throw Unreached(); }
        public NomenclatureItem[] GetNomenclatureItems(Guid[] itemIds) { throw Unreached(); }
        public NomenclatureItem[] GetNomenclatureItems(NomenclatureQuery query) { throw Unreached(); }
        public ExternalFormItem[] GetExternalFormItems(FormQuery query) { throw Unreached(); }
        public ExternalFormItem[] GetExternalFormItems(FormQuery query, bool useFormulaireSelection) { throw Unreached(); }
        public LetterItem[] GetLetterItems(LetterQuery query) { throw Unreached(); }
        public byte[] GetFileModuleParameterValue(IFileModuleParameter parameter, Guid? dossierSpecialiteId, string centreResponsabiliteCode) { throw Unreached(); }
        public Guid? GetFormSelectionModuleParameterValue(IFormSelectionModuleParameter parameter, Guid? dossierSpecialiteId, string centreResponsabiliteCode) { throw Unreached(); }
        public void UpdateFormsRelationship(int parentFormId, int childFormId) { throw Unreached(); }
        public Speciality[] GetSpecialities() { throw Unreached(); }
        public FormSelection[] GetFormSelectionsForCurrentSpeciality(Guid? dossierSpecialiteId) { throw Unreached(); }
        public FormSelection[] GetFormSelectionsBySpecialityId(Guid[] specialityIds) { throw Unreached(); }
        public Tuple<int, FormSelection>[] GetFormSelectionsByFicheIds(int[] ficheIds) { throw Unreached(); }
        public TypeDroitApplicatifFormulaire? GetTypeDroitByFormulaireSelection(Guid formulaireSelectionId, int intervenantId) { throw Unreached(); }
        public LetterTemplate[] GetLetterTemplatesByFormulaireSelection(Guid formulaireSelectionId, string centreResponsabiliteCode, int? intervenantId) { throw Unreached(); }
        public int LaunchExtraction(int[] ficheIds, int intervenantId) { throw Unreached(); }
        public int LaunchExtraction(int[] ficheIds, int intervenantId, bool modeComplet) { throw Unreached(); }
        public Extraction GetExtractionResult(int demandeId) { throw Unreached(); }
        public byte[] GetSerializedPrintingElements(int ficheId, Guid? viewId, int? availableWidth) { throw Unreached(); }

        #endregion

        #region IVSMService

        /// <summary>
        /// The records of one group whose id is asked for, in the data file's order; an id the data lacks is left
        /// out.
        /// </summary>
        private List<T> Find<T>(Func<VsmData, List<T>> group, List<int> ids, Func<T, int> id)
        {
            if (m_vsm == null)
                throw new InvalidOperationException("No VSM data file (--vsm)");
            return (group(m_vsm) ?? new List<T>()).Where(r => ids.Contains(id(r))).ToList();
        }

        public List<Antecedent> GetAntecedentByIds(List<int> idsAntecedent, int intevenantId)
        {
            return Find(d => d.Antecedents, idsAntecedent, a => a.Id);
        }

        public List<Allergie> GetAllergieByIds(List<int> idsAllergie, int intevenantId)
        {
            return Find(d => d.Allergies, idsAllergie, a => a.Id);
        }

        public List<TroublePsy> RecupererTroublePsyParIds(List<int> idsTroublePsys, int intervenantId)
        {
            return Find(d => d.TroublesPsy, idsTroublePsys, t => t.Id);
        }

        public List<FacteurRisque> GetFacteurDeRisqueByIds(List<int> idsFacteurDeRisque, int intevenantId) { throw Unreached(); }
        public List<StatutVaccinal> GetVaccinByIds(List<int> idsVaccin, int intevenantId) { throw Unreached(); }
        public List<RisqueSanitaire> GetRisqueSanitaireByIds(List<int> idsRisqueSanitaire, int intevenantId) { throw Unreached(); }
        public List<PatientPasAllergie> GetPatientPasAllergie(List<int> patientsId, int intevenantId) { throw Unreached(); }
        public List<Antecedent> RecupererAntecedentsParListeIds(Dictionary<string, List<int>> dicoTypeAtcdIdsAtcd) { throw Unreached(); }

        #endregion

        #region ILoggerService

        public void Info(LogOptions options) { Write("INFO", options); }
        public void Warning(LogOptions options) { Write("WARNING", options); }
        public void Debug(LogOptions options) { Write("DEBUG", options); }
        public void Error(LogOptions options) { Write("ERROR", options); }

        /// <summary>
        /// One line an entry: level, message, and the exception's type and message when there is one.
        /// </summary>
        private void Write(string level, LogOptions options)
        {
            m_log.WriteLine(level + ": " + options.Message + (options.Exception == null ? string.Empty : " (" + options.Exception.GetType().Name + ": " + options.Exception.Message + ")"));
        }

        #endregion

        private static NotSupportedException Unreached([CallerMemberName] string member = null)
        {
            return new NotSupportedException("ModuleHost." + member + ": no job of this host reaches it");
        }
    }
}
