/*
 * Gives form, letter and nomenclature code one entry point to the module host. Each method reads
 * values from the current edition context, such as the dossier speciality, responsibility center,
 * speciality codes, user id and document selection, and passes them with the caller's arguments to
 * the host or to IEasilyService. Typed selectors resolve an item class to its entity through the
 * EntityId attribute on that class. They then build a FormQuery, LetterQuery or NomenclatureQuery,
 * fetch raw rows from the host, and wrap each row with the descriptor's Create*Item factory.
 * Overloads without a QueryLoadSettings build one that limits results to the current speciality
 * and delegate to the overload that takes settings. Nothing is cached here, so every call uses
 * whatever context is current when it runs.
 */
using System;
using System.Linq;
using Forms.Module.Common.Entities;
using Forms.Module.Common.Form;
using Forms.Module.Common.Letter;
using Forms.Module.Common.Nomenclature;
using Forms.Module.Contracts;
using Forms.Module.Contracts.Query;
using Forms.Module.Contracts.Services.Easily;

namespace Forms.Module.Common.API
{
	public class DominhoService : ModuleAPIService
	{
		public DominhoService(ModuleAPI moduleAPI) : base(moduleAPI)
		{
		}

		public Speciality[] GetSpecialities()
		{
			return EditionContext.Module.Descriptor.Host.GetSpecialities();
		}

		public FormSelection[] GetFormSelectionsBySpecialityId(Guid[] specialityIds)
		{
			return EditionContext.Module.Descriptor.Host.GetFormSelectionsBySpecialityId(specialityIds);
		}

		public FormSelection[] GetFormSelectionsForCurrentSpeciality()
		{
			// Uses the dossier speciality of the current edition context. The overload below lets
			// a caller pass any id instead, including null.
			return EditionContext.Module.Descriptor.Host.GetFormSelectionsForCurrentSpeciality(EditionContext.ContextData.DossierSpecialiteId);
		}

		public FormSelection[] GetFormSelectionsForCurrentSpeciality(Guid? dossierSpecialiteId)
		{
			return EditionContext.Module.Descriptor.Host.GetFormSelectionsForCurrentSpeciality(dossierSpecialiteId);
		}

public System.Collections.Generic.Dictionary<int, FormSelection> GetFormSelectionsByFicheIds(int[] ficheIds)
{
// The host returns pairs of fiche id and selection, which are keyed by their first element. If the
// host returns the same fiche id twice, ToDictionary throws ArgumentException.
return EditionContext.Module.Descriptor.Host.GetFormSelectionsByFicheIds(ficheIds).ToDictionary(t=>t.Item1,t=>t.Item2);
}

		/// <summary>
		/// All four GetLetterTemplates overloads call the same host method and pass null for any
		/// filter the caller omits. For example, GetLetterTemplates(id, 12) sends (id, null, 12).
		/// </summary>
		public LetterTemplate[] GetLetterTemplates(Guid formulaireSelectionId)
		{
			return EditionContext.Module.Descriptor.Host.GetLetterTemplatesByFormulaireSelection(formulaireSelectionId, null, null);
		}

		public LetterTemplate[] GetLetterTemplates(Guid formulaireSelectionId, string centreResponsabiliteCode)
		{
			return EditionContext.Module.Descriptor.Host.GetLetterTemplatesByFormulaireSelection(formulaireSelectionId, centreResponsabiliteCode, null);
		}

		public LetterTemplate[] GetLetterTemplates(Guid formulaireSelectionId, int intervenantId)
		{
			return EditionContext.Module.Descriptor.Host.GetLetterTemplatesByFormulaireSelection(formulaireSelectionId, null, intervenantId);
		}

		public LetterTemplate[] GetLetterTemplates(Guid formulaireSelectionId, string centreResponsabiliteCode, int intervenantId)
		{
			return EditionContext.Module.Descriptor.Host.GetLetterTemplatesByFormulaireSelection(formulaireSelectionId, centreResponsabiliteCode, intervenantId);
		}

		/// <summary>
		/// Builds a fresh QueryLoadSettings with only LimitToCurrentSpeciality set to true, so
		/// every other setting keeps its default value.
		/// </summary>
		public T SelectForm<T>(Condition condition, params SortedField[] sorts) where T : FormItemBase
		{
			return SelectForm<T>(condition, new QueryLoadSettings { LimitToCurrentSpeciality = true }, sorts);
		}

		public T SelectForm<T>(Condition condition, bool limitToCurrentSpeciality, params SortedField[] sorts) where T : FormItemBase
		{
			return SelectForm<T>(condition, new QueryLoadSettings { LimitToCurrentSpeciality = limitToCurrentSpeciality }, sorts);
		}

		public T SelectForm<T>(Condition condition, QueryLoadSettings settings, params SortedField[] sorts) where T : FormItemBase
		{
			// GetEntityId reads the EntityId attribute of T, so T must carry one. The resulting
			// form entity is used both to build the query and to wrap the row that comes back.
			var form = EditionContext.Module.Descriptor.GetEntity<Entities.Form>(GetEntityId(typeof(T)));
			// Besides the caller's condition, settings and sorts, the query carries the current
			// responsibility center, speciality codes and dossier speciality from the context.
			var query = new FormQuery(new IForm[] {form}, condition, settings, sorts, EditionContext.ContextData.ResponsabilityCenterCode, EditionContext.ContextData.SpecialityCodes, EditionContext.ContextData.DossierSpecialiteId);
			// Scopes the query to the current document selection. This is set on the built query,
			// not passed to the constructor.
			query.FormulaireSelectionId = EditionContext.ContextData.DocumentSelectionId;
			var items = EditionContext.Module.Descriptor.Host.GetFormItems(query);
			// No fixed limit of one is passed, unlike SelectLetter, so the host returns as many
			// rows as the settings allow. Only the first row is wrapped, and an empty result
			// returns null instead of throwing.
			if (items.Length == 0)
				return null;
			return (T) EditionContext.Module.Descriptor.CreateFormItem(EditionContext, form, items[0]);
		}

		public System.Collections.Generic.IEnumerable<T> SelectForms<T>(Condition condition, params SortedField[] sorts) where T : FormItemBase
		{
			return SelectForms<T>(condition, new QueryLoadSettings { LimitToCurrentSpeciality = true }, sorts);
		}

		public System.Collections.Generic.IEnumerable<T> SelectForms<T>(Condition condition, bool limitToCurrentSpeciality, params SortedField[] sorts) where T : FormItemBase
		{
			return SelectForms<T>(condition, new QueryLoadSettings { LimitToCurrentSpeciality = limitToCurrentSpeciality }, sorts);
		}

		public System.Collections.Generic.IEnumerable<T> SelectForms<T>(Condition condition, QueryLoadSettings settings, params SortedField[] sorts) where T : FormItemBase
		{
			var form = EditionContext.Module.Descriptor.GetEntity<Entities.Form>(GetEntityId(typeof(T)));
			var query = new FormQuery(new IForm[] {form}, condition, settings, sorts, EditionContext.ContextData.ResponsabilityCenterCode, EditionContext.ContextData.SpecialityCodes, EditionContext.ContextData.DossierSpecialiteId);
			query.FormulaireSelectionId = EditionContext.ContextData.DocumentSelectionId;
			var items = EditionContext.Module.Descriptor.Host.GetFormItems(query);
			// The host query has already run at this point, but Select is deferred. CreateFormItem
			// runs only while the caller enumerates, and runs again on every new enumeration, so
			// each pass yields new item objects.
			return items.Select(i => (T) EditionContext.Module.Descriptor.CreateFormItem(EditionContext, form, i));
		}

		public System.Collections.Generic.IEnumerable<FormItemBase> SelectForms(System.Type[] formItemTypes, Condition condition, params SortedField[] sorts)
		{
			return SelectForms(formItemTypes, condition, new QueryLoadSettings { LimitToCurrentSpeciality = true }, sorts);
		}

		public System.Collections.Generic.IEnumerable<FormItemBase> SelectForms(System.Type[] formItemTypes, Condition condition, bool limitToCurrentSpeciality, params SortedField[] sorts)
		{
			return SelectForms(formItemTypes, condition, new QueryLoadSettings { LimitToCurrentSpeciality = limitToCurrentSpeciality }, sorts);
		}

		public System.Collections.Generic.IEnumerable<FormItemBase> SelectForms(System.Type[] formItemTypes, Condition condition, QueryLoadSettings settings, params SortedField[] sorts)
		{
			// Each requested type is resolved to its form entity and keyed by entity id; types [A,
			// B] give a two-entry map {idA: formA, idB: formB}. Passing the same type twice makes
			// ToDictionary throw ArgumentException.
			var forms = formItemTypes.Select(f => EditionContext.Module.Descriptor.GetEntity<Entities.Form>(GetEntityId(f))).ToDictionary(f => f.Id);
			var query = new FormQuery(forms.Values.Cast<IForm>().ToArray(), condition, settings, sorts, EditionContext.ContextData.ResponsabilityCenterCode, EditionContext.ContextData.SpecialityCodes, EditionContext.ContextData.DossierSpecialiteId);
			query.FormulaireSelectionId = EditionContext.ContextData.DocumentSelectionId;
			var items = EditionContext.Module.Descriptor.Host.GetFormItems(query);
			// Rows for several forms come back in one array, and each row is matched to its own
			// entity through FormId. Every row's FormId must therefore be a key of the map built
			// above, and the lookup happens lazily during enumeration.
			return items.Select(i => EditionContext.Module.Descriptor.CreateFormItem(EditionContext, forms[i.FormId], i));
		}

		public System.Collections.Generic.IEnumerable<ExternalFormItem> SelectForms(FormSelectionModuleParameter[] formParameters, Condition condition, params SortedField[] sorts)
		{
			return SelectForms(formParameters, condition, new QueryLoadSettings { LimitToCurrentSpeciality = true }, sorts);
		}

		public System.Collections.Generic.IEnumerable<ExternalFormItem> SelectForms(FormSelectionModuleParameter[] formParameters, Condition condition, bool limitToCurrentSpeciality, params SortedField[] sorts)
		{
			return SelectForms(formParameters, condition, new QueryLoadSettings { LimitToCurrentSpeciality = limitToCurrentSpeciality }, sorts);
		}

		/// <summary>
		/// Builds the query from module parameters instead of entities. The host returns
		/// ExternalFormItem rows directly, with no descriptor wrapping.
		/// </summary>
		public System.Collections.Generic.IEnumerable<ExternalFormItem> SelectForms(FormSelectionModuleParameter[] formParameters, Condition condition, QueryLoadSettings settings, params SortedField[] sorts)
		{
			var query = new FormQuery(formParameters, condition, settings, sorts, EditionContext.ContextData.ResponsabilityCenterCode, EditionContext.ContextData.SpecialityCodes, EditionContext.ContextData.DossierSpecialiteId);
			query.FormulaireSelectionId = EditionContext.ContextData.DocumentSelectionId;
			return EditionContext.Module.Descriptor.Host.GetExternalFormItems(query);
		}

		public System.Collections.Generic.IEnumerable<ExternalFormItem> SelectForms(Guid[] formIds, Condition condition, params SortedField[] sorts)
		{
			return SelectForms(formIds, condition, new QueryLoadSettings { LimitToCurrentSpeciality = true }, sorts);
		}

		public System.Collections.Generic.IEnumerable<ExternalFormItem> SelectForms(Guid[] formIds, Condition condition, bool limitToCurrentSpeciality, params SortedField[] sorts)
		{
			return SelectForms(formIds, condition, new QueryLoadSettings { LimitToCurrentSpeciality = limitToCurrentSpeciality }, sorts);
		}

		/// <summary>
		/// Same flow as the parameter-based overload, but the forms are identified by their ids.
		/// </summary>
		public System.Collections.Generic.IEnumerable<ExternalFormItem> SelectForms(Guid[] formIds, Condition condition, QueryLoadSettings settings, params SortedField[] sorts)
		{
			var query = new FormQuery(formIds, condition, settings, sorts, EditionContext.ContextData.ResponsabilityCenterCode, EditionContext.ContextData.SpecialityCodes, EditionContext.ContextData.DossierSpecialiteId);
			query.FormulaireSelectionId = EditionContext.ContextData.DocumentSelectionId;
			return EditionContext.Module.Descriptor.Host.GetExternalFormItems(query);
		}

		/// <summary>
		/// Identical to the overload above except that useFormulaireSelection is also passed to the
		/// host. The document selection id is still set on the query in either case.
		/// </summary>
		public System.Collections.Generic.IEnumerable<ExternalFormItem> SelectForms(Guid[] formIds, Condition condition, QueryLoadSettings settings, bool useFormulaireSelection, params SortedField[] sorts)
		{
			var query = new FormQuery(formIds, condition, settings, sorts, EditionContext.ContextData.ResponsabilityCenterCode, EditionContext.ContextData.SpecialityCodes, EditionContext.ContextData.DossierSpecialiteId);
			query.FormulaireSelectionId = EditionContext.ContextData.DocumentSelectionId;
			return EditionContext.Module.Descriptor.Host.GetExternalFormItems(query, useFormulaireSelection);
		}

		/// <summary>
		/// Wraps the single code in a one-element array, so passing "A" behaves exactly like
		/// passing new[] { "A" } to the overload below.
		/// </summary>
		public System.Collections.Generic.IEnumerable<ExternalFormItem> SelectForms(string typeDocumentCode, Condition condition, QueryLoadSettings settings, params SortedField[] sorts)
		{
			return SelectForms(new string[] { typeDocumentCode }, condition, settings, sorts);
		}

		public System.Collections.Generic.IEnumerable<ExternalFormItem> SelectForms(string[] typeDocumentCodes, Condition condition, QueryLoadSettings settings, params SortedField[] sorts)
		{
			var query = new FormQuery(typeDocumentCodes, condition, settings, sorts, EditionContext.ContextData.ResponsabilityCenterCode, EditionContext.ContextData.SpecialityCodes, EditionContext.ContextData.DossierSpecialiteId);
			query.FormulaireSelectionId = EditionContext.ContextData.DocumentSelectionId;
			return EditionContext.Module.Descriptor.Host.GetExternalFormItems(query);
		}

		public T SelectLetter<T>(Condition condition, params SortedField[] sorts) where T : LetterItemBase
		{
			return SelectLetter<T>(condition, new QueryLoadSettings { LimitToCurrentSpeciality = true }, sorts);
		}

		public T SelectLetter<T>(Condition condition, QueryLoadSettings settings, params SortedField[] sorts) where T : LetterItemBase
		{
			var letter = EditionContext.Module.Descriptor.GetEntity<Entities.Letter>(GetEntityId(typeof(T)));
			// The settings are unpacked field by field, and the result limit is fixed to 1. From
			// the context only the dossier speciality is sent: unlike form queries, there is no
			// responsibility center, no speciality codes and no document selection.
			var items = EditionContext.Module.Descriptor.Host.GetLetterItems(new LetterQuery(new IForm[] {letter}, condition, 1, sorts, settings.Source, settings.LimitToCurrentSpeciality, settings.Deleted, EditionContext.ContextData.DossierSpecialiteId));
			if (items.Length == 0)
				return null;
			return (T) EditionContext.Module.Descriptor.CreateLetterItem(EditionContext, letter, items[0]);
		}

		public System.Collections.Generic.IEnumerable<T> SelectLetters<T>(Condition condition, params SortedField[] sorts) where T : LetterItemBase
		{
			return SelectLetters<T>(condition, new QueryLoadSettings { LimitToCurrentSpeciality = true }, sorts);
		}

		public System.Collections.Generic.IEnumerable<T> SelectLetters<T>(Condition condition, bool limitToCurrentSpeciality, params SortedField[] sorts) where T : LetterItemBase
		{
			return SelectLetters<T>(condition, new QueryLoadSettings { LimitToCurrentSpeciality = limitToCurrentSpeciality }, sorts);
		}

		public System.Collections.Generic.IEnumerable<T> SelectLetters<T>(Condition condition, QueryLoadSettings settings, params SortedField[] sorts) where T : LetterItemBase
		{
			var letter = EditionContext.Module.Descriptor.GetEntity<Entities.Letter>(GetEntityId(typeof(T)));
			// settings.MaxResult takes the place of the fixed 1 used in SelectLetter, so the
			// caller controls how many rows the host returns.
			var items = EditionContext.Module.Descriptor.Host.GetLetterItems(new LetterQuery(new IForm[] {letter}, condition, settings.MaxResult, sorts, settings.Source, settings.LimitToCurrentSpeciality, settings.Deleted, EditionContext.ContextData.DossierSpecialiteId));
			return items.Select(i => (T) EditionContext.Module.Descriptor.CreateLetterItem(EditionContext, letter, i));
		}

		public System.Collections.Generic.IEnumerable<LetterItemBase> SelectLetters(System.Type[] formItemTypes, Condition condition, params SortedField[] sorts)
		{
			return SelectLetters(formItemTypes, condition, new QueryLoadSettings { LimitToCurrentSpeciality = true }, sorts);
		}

		public System.Collections.Generic.IEnumerable<LetterItemBase> SelectLetters(System.Type[] formItemTypes, Condition condition, bool limitToCurrentSpeciality, params SortedField[] sorts)
		{
			return SelectLetters(formItemTypes, condition, new QueryLoadSettings { LimitToCurrentSpeciality = limitToCurrentSpeciality }, sorts);
		}

		public System.Collections.Generic.IEnumerable<LetterItemBase> SelectLetters(System.Type[] formItemTypes, Condition condition, QueryLoadSettings settings, params SortedField[] sorts)
		{
			// Keys letter entities the same way the multi-type SelectForms keys forms: duplicate
			// types throw, and each row is matched back to its entity through LetterId during
			// enumeration.
			var letters = formItemTypes.Select(f => EditionContext.Module.Descriptor.GetEntity<Entities.Letter>(GetEntityId(f))).ToDictionary(f => f.Id);
			var items = EditionContext.Module.Descriptor.Host.GetLetterItems(new LetterQuery(letters.Values.Cast<IForm>().ToArray(), condition, settings.MaxResult, sorts, settings.Source, settings.LimitToCurrentSpeciality, settings.Deleted, EditionContext.ContextData.DossierSpecialiteId));
			return items.Select(i => EditionContext.Module.Descriptor.CreateLetterItem(EditionContext, letters[i.LetterId], i));
		}

		public T SelectNomenclature<T>(Condition condition, params SortedField[] sorts) where T : NomenclatureItemBase
		{
			var nomenclature = EditionContext.Module.Descriptor.GetEntity<Entities.Nomenclature>(GetEntityId(typeof(T)));
			// Nomenclature queries take neither settings nor context values, only the entity,
			// condition, a limit and sorts. Here the limit is 1, and an empty result returns null.
			var items = EditionContext.Module.Descriptor.Host.GetNomenclatureItems(new NomenclatureQuery(nomenclature, condition, 1, sorts));
			if (items.Length == 0)
				return null;
			return (T) EditionContext.Module.Descriptor.CreateNomenclatureItem(EditionContext, nomenclature, items[0]);
		}

		/// <summary>
		/// Because this method uses yield, nothing runs until the caller starts enumerating,
		/// including the entity lookup and the host query. Each new enumeration queries the host
		/// again. The limit passed is null, not the 1 used by SelectNomenclature.
		/// </summary>
		public System.Collections.Generic.IEnumerable<T> SelectNomenclatures<T>(Condition condition, params SortedField[] sorts) where T : NomenclatureItemBase
		{
			var nomenclature = EditionContext.Module.Descriptor.GetEntity<Entities.Nomenclature>(GetEntityId(typeof(T)));
			var result = EditionContext.Module.Descriptor.Host.GetNomenclatureItems(new NomenclatureQuery(nomenclature, condition, null, sorts));
			if (result.Length == 0)
				yield break;
			foreach (var item in result)
				yield return (T) EditionContext.Module.Descriptor.CreateNomenclatureItem(EditionContext, nomenclature, item);
		}

		public void UpdateFormsRelationship(int parentFormId, int childFormId)
		{
			EditionContext.Module.Descriptor.Host.UpdateFormsRelationship(parentFormId, childFormId);
		}

		public TypeDroitApplicatifFormulaire? GetTypeDroitByFormulaireSelection(Guid formulaireSelectionId)
		{
			// Adds the context user id, so the host resolves the rights for the current user. The
			// nullable result is returned unchanged.
			return EditionContext.Module.Descriptor.Host.GetTypeDroitByFormulaireSelection(formulaireSelectionId,
				EditionContext.ContextData.UserId);
		}

		public string GetTextModuleParameterValue(TextModuleParameter parameter)
		{
			// Looks up the value by the parameter together with the current dossier speciality and
			// responsibility center.
			return EditionContext.Module.Descriptor.Host.GetTextModuleParameterValue(parameter,
				EditionContext.ContextData.DossierSpecialiteId,
				EditionContext.ContextData.ResponsabilityCenterCode);
		}

		public void SetTextModuleParameterValue(TextModuleParameter parameter, string value)
		{
			// Passes the same dossier speciality and responsibility center pair that the getter
			// above uses.
			EditionContext.Module.Descriptor.Host.SetTextModuleParameterValue(parameter, value,
				EditionContext.ContextData.DossierSpecialiteId,
				EditionContext.ContextData.ResponsabilityCenterCode);
		}

		public byte[] GetFileModuleParameterValue(FileModuleParameter parameter)
		{
			// Looks up the file value with the same context pair as the text parameters and
			// returns the host's bytes unchanged.
			return EditionContext.Module.Descriptor.Host.GetFileModuleParameterValue(parameter,
				EditionContext.ContextData.DossierSpecialiteId,
				EditionContext.ContextData.ResponsabilityCenterCode);
		}

		public int LaunchExtraction(int[] ficheIds, bool modeComplet = false)
		{
			// Runs the extraction for the given fiches on behalf of the context user, with
			// modeComplet false unless the caller sets it. The host's int result is returned
			// unchanged.
			return EditionContext.Module.Descriptor.Host.LaunchExtraction(ficheIds, EditionContext.ContextData.UserId,
				modeComplet);
		}

		public Extraction GetExtractionResult(int demandeId)
		{
			// Forwards the request id to the host and returns its result unchanged.
			return EditionContext.Module.Descriptor.Host.GetExtractionResult(demandeId);
		}

		/// <summary>
		/// Reads the EntityId attribute of an item type. Attribute.GetCustomAttribute returns null
		/// when the attribute is absent, so reading Id then throws NullReferenceException; if
		/// several are present it throws AmbiguousMatchException. Every type passed to the
		/// selectors must therefore carry exactly one EntityId.
		/// </summary>
		private Guid GetEntityId(Type type)
		{
			var entityIdAttribute = (EntityId) Attribute.GetCustomAttribute(type, typeof(EntityId));
			return entityIdAttribute.Id;
		}
		/// <summary>
		/// This and the methods below resolve IEasilyService through GetService on every call, with
		/// no caching, and pass arguments and results through unchanged.
		/// </summary>
		public string GenererNumeroDemandeHygen(int idFiche)
		{
			return GetService<IEasilyService>().GenererNumeroDemandeHygen(idFiche);
		}

		public string GenererNumeroDemandeImmucare(int idFiche)
		{
			return GetService<IEasilyService>().GenererNumeroDemandeImmucare(idFiche);
		}

		public int? GetVersionFiche(int ficheId, bool isLetter)
		{
			return GetService<IEasilyService>().GetVersionFiche(ficheId, isLetter);
		}

		public byte[] GenererFichier(Guid modeleId, string centreResponsabilite, int patientId, int intervenantId, int intervenantFonctionnelId)
		{
			return GetService<IEasilyService>().GenererFichier(modeleId, centreResponsabilite, patientId, intervenantId, intervenantFonctionnelId);
		}

		public Guid? EnvoyerFichierVersFicheFichier(byte[] fichier, string nomFichier, string extension, int ficheId)
		{
			return GetService<IEasilyService>().EnvoyerFichierVersFicheFichier(fichier, nomFichier, extension, ficheId);
		}
		
		/// <summary>
		/// Sends the file together with the fiche, document, patient, responsibility center and
		/// responsible ids to the service in a single call.
		/// </summary>
		public Guid? EnvoyerFichierVersFicheFichierEtBelvotix(byte[] fichier, string nomFichier, string extension, int ficheId, Guid documentId, int patientId, string crCode, int responsableId)
		{
			return GetService<IEasilyService>().EnvoyerFichierVersFicheFichierEtBelvotix(fichier, nomFichier, extension, ficheId, documentId, patientId, crCode, responsableId);
		}

	}
}
