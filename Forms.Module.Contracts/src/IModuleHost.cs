/*
 * Host services available to a module through the IModuleHost passed to IModule.Startup. They
 * cover nomenclature items, form, external form and letter items, module parameter values,
 * specialities and form selections, rights, extractions and printing elements. The interface
 * extends System.IServiceProvider, so GetService(Type) is part of the contract too. The parameter
 * value methods are scoped by an optional dossierSpecialiteId and a centre code.
 */
using Forms.Module.Contracts.Query;
using System;

namespace Forms.Module.Contracts
{
    public interface IModuleHost : IServiceProvider
    {
        /// <summary>
        /// This overload takes several nomenclatures at once and returns a jagged array of item
        /// arrays, while the other two overloads return a flat array.
        /// </summary>
        NomenclatureItem[][] GetNomenclatureItems(INomenclature[] nomenclatures, Guid? dossierSpecialiteId, string centreResponsabilitecode);

        NomenclatureItem[] GetNomenclatureItems(Guid[] itemIds);

        string GetResourceUrl(IResource resource);

        FormItem[] GetFormItems(FormQuery query);

        ExternalFormItem[] GetExternalFormItems(FormQuery query);

        ExternalFormItem[] GetExternalFormItems(FormQuery query, bool useFormulaireSelection);

        LetterItem[] GetLetterItems(LetterQuery query);

        NomenclatureItem[] GetNomenclatureItems(NomenclatureQuery query);

        /// <summary>
        /// Both lookups return nullable ints, so any slot may hold null; they are keyed by a parent
        /// fiche id and an array of view or parameter Guids.
        /// </summary>
        int?[] GetExistingFormItemsByView(int ficheMereId, Guid[] viewIds);

        int?[] GetExistingFormItemsByParameters(int ficheMereId, Guid[] parameterIds);

        string GetTextModuleParameterValue(ITextModuleParameter parameter, Guid? dossierSpecialiteId, string centreResponsabiliteCode);

        void SetTextModuleParameterValue(ITextModuleParameter parameter, string value, Guid? dossierSpecialiteId, string centreResponsabiliteCode);

        byte[] GetFileModuleParameterValue(IFileModuleParameter parameter, Guid? dossierSpecialiteId, string centreResponsabiliteCode);
        
        Guid? GetFormSelectionModuleParameterValue(IFormSelectionModuleParameter parameter, Guid? dossierSpecialiteId, string centreResponsabiliteCode);

        void UpdateFormsRelationship(int parentFormId, int childFormId);

        Speciality[] GetSpecialities();

        FormSelection[] GetFormSelectionsForCurrentSpeciality(Guid? dossierSpecialiteId);

        FormSelection[] GetFormSelectionsBySpecialityId(Guid[] specialityIds);

        Tuple<int, FormSelection>[] GetFormSelectionsByFicheIds(int[] ficheIds);

        TypeDroitApplicatifFormulaire? GetTypeDroitByFormulaireSelection(Guid formulaireSelectionId, int intervenantId);

        LetterTemplate[] GetLetterTemplatesByFormulaireSelection(Guid formulaireSelectionId, string centreResponsabiliteCode, int? intervenantId);

        /// <summary>
        /// The shorter overload omits the modeComplet flag; GetExtractionResult reads a result by
        /// an int request id.
        /// </summary>
        int LaunchExtraction(int[] ficheIds, int intervenantId);

        int LaunchExtraction(int[] ficheIds, int intervenantId, bool modeComplet);

        Extraction GetExtractionResult(int demandeId);

        byte[] GetSerializedPrintingElements(int ficheId, Guid? viewId, int? availableWidth);
    }
}
