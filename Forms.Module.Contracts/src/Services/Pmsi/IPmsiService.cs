using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Pmsi
{
    /// <summary>
    /// Declares the PMSI contract for looking up tumour morphology and topography by free text, by
    /// a single code or by a code list, along with CIM-10 diagnoses and CCAM acts. Despite the
    /// Async suffix, these methods return their results directly rather than as a Task. The
    /// dateEffet parameter is nullable and sits beside each tumour code lookup.
    /// </summary>
    public interface IPmsiService : IService
    {
        #region Méthodes publiques

        /// <summary>
        /// limite is passed along with the phrase and the optional dateEffet.
        /// </summary>
        List<CimMorphologieTumeur> RechercherMorphologieTumeursParSaisieLibreAsync(String phrase, DateTime? dateEffet, Int32 limite);

        List<CimMorphologieTumeur> MorphologieTumeurParListeCodesAsync(IList<String> codes, DateTime? dateEffet);

        CimMorphologieTumeur MorphologieTumeurParCodeAsync(String code, DateTime? dateEffet);

        List<CimTopologieTumeur> RechercherTopologieTumeursParSaisieLibreAsync(String phrase, DateTime? dateEffet, Int32 limite);

        List<CimTopologieTumeur> TopologieTumeurParListeCodesAsync(IList<String> codes, DateTime? dateEffet);

        CimTopologieTumeur TopologieTumeurParCodeAsync(String code, DateTime? dateEffet);

        /// <summary>
        /// Unlike the tumour lookups, the chapter lookups take no dateEffet.
        /// </summary>
        List<CimTopologieChapitre> TopologieChapitreParListeLocalisationsAsync(IList<String> localisations);

        CimTopologieChapitre TopologieChapitreParLocalisationAsync(String code);

        List<CimDixDiagnostic> RechercherCimDixParSaisieLibreAsync(String chaine);

        List<CcamActe> RechercherCcamParSaisieLibre(String chaine);

        #endregion
    }
}
