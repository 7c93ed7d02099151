using System;
using System.Collections.Generic;
using Forms.Module.Contracts.Services.Pmsi;

namespace Forms.Module.Common.API
{
	/// <summary>
	/// Coding facade for tumour morphology and topology, chapters, ICD-10 and CCAM lookups.
	/// </summary>
	public sealed class PmsiService : ModuleAPIService
	{
		public PmsiService(ModuleAPI moduleAPI)
			: base(moduleAPI)
		{
		}

		#region Morphologie Tumeurs
		/// <summary>
		/// Despite the Async suffix, this call is synchronous and blocks until the list is
		/// returned. A null effect date is passed on to the service as is.
		/// </summary>
		public List<CimMorphologieTumeur> RechercherMorphologieTumeursParSaisieLibreAsync(string phrase, DateTime? dateEffet, int limite)
		{
			return GetService<IPmsiService>().RechercherMorphologieTumeursParSaisieLibreAsync(phrase, dateEffet, limite);
		}
		/// <summary>
		/// Bulk lookup by codes at an optional effect date. Blocks the caller like every other
		/// member here.
		/// </summary>
		public List<CimMorphologieTumeur> MorphologieTumeurParListeCodesAsync(IList<string> codes, DateTime? dateEffet)
		{
			return GetService<IPmsiService>().MorphologieTumeurParListeCodesAsync(codes, dateEffet);
		}
		public CimMorphologieTumeur MorphologieTumeurParCodeAsync(string code, DateTime? dateEffet)
		{
			return GetService<IPmsiService>().MorphologieTumeurParCodeAsync(code, dateEffet);
		}
		#endregion

		#region Topologie Tumeurs
		/// <summary>
		/// Free-text topology search, capped by the given limit, with an optional effect date.
		/// </summary>
		public List<CimTopologieTumeur> RechercherTopologieTumeursParSaisieLibreAsync(string phrase, DateTime? dateEffet, int limite)
		{
			return GetService<IPmsiService>().RechercherTopologieTumeursParSaisieLibreAsync(phrase, dateEffet, limite);
		}
		public List<CimTopologieTumeur> TopologieTumeurParListeCodesAsync(IList<string> codes, DateTime? dateEffet)
		{
			return GetService<IPmsiService>().TopologieTumeurParListeCodesAsync(codes, dateEffet);
		}
		public CimTopologieTumeur TopologieTumeurParCodeAsync(string code, DateTime? dateEffet)
		{
			return GetService<IPmsiService>().TopologieTumeurParCodeAsync(code, dateEffet);
		}
		#endregion

		#region Topologie Chapitres
		/// <summary>
		/// Obtenir topologie chapitre par liste de code
		/// </summary>
		/// <param name="localisations">Codes a rechercher</param>
		/// <returns>Liste de topologie chapitre</returns>
		public List<CimTopologieChapitre> TopologieChapitreParListeLocalisationsAsync(IList<string> localisations)
		{
			return GetService<IPmsiService>().TopologieChapitreParListeLocalisationsAsync(localisations);
		}
		/// <summary>
		/// Obtenir topologie chapitre par recherche exact
		/// </summary>
		/// <param name="code">Code de la requête</param>
		/// <returns>Topologie chapitre</returns>
		public CimTopologieChapitre TopologieChapitreParLocalisationAsync(string code)
		{
			return GetService<IPmsiService>().TopologieChapitreParLocalisationAsync(code);
		}
		#endregion

		#region CIM dix
		/// <summary>
		/// Obtenir les CIM dix suivant une saisie libre 
		/// </summary>
		/// <param name="chaine">Recherche plein texte</param>
		/// <returns>Liste de CIM dix</returns>
		public List<CimDixDiagnostic> RechercherCimDixParSaisieLibre(string chaine)
		{
			// The public name drops the Async suffix, but it calls the service's
			// RechercherCimDixParSaisieLibreAsync and stays synchronous.
			return GetService<IPmsiService>().RechercherCimDixParSaisieLibreAsync(chaine);
		}
		#endregion

		#region Ccam
		/// <summary>
		/// Obtenir les Ccams suivant une saisie libre 
		/// </summary>
		/// <param name="chaine">Recherche plein texte</param>
		/// <returns>Liste de Ccams</returns>
		public List<CcamActe> RechercherCcamParSaisieLibre(string chaine)
		{
			// Free-text CCAM act search, passed through unchanged.
			return GetService<IPmsiService>().RechercherCcamParSaisieLibre(chaine);
		}
		#endregion
	}
}
