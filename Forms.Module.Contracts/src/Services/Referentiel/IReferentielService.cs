using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Referentiel
{
    /// <summary>
    /// Declares the reference-data contract. The CTCAE signatures support a drill-down: SOC
    /// classifications, then the terms of one classification, then entries by classification and
    /// term, or a single entry by code. The last two methods return types from the Easily
    /// namespace.
    /// </summary>
    public interface IReferentielService : IService
    {
        List<string> CtcaeToutesLesClassificationsSoc();
        CTCAE CtcaeParCode(String code);
        List<CTCAE> CtcaeTousLesCtcaeParClassificationSocEtTerme(String classificationSoc, String terme);
        List<String> CtcaeTousLesTermesParClassificationSoc(String classificationSOC);
        List<Easily.EtablissementTransfert> GetEtablissementTransfert(String chaine);
        List<Easily.CorrespondanceCim10Pathos> RecupererCorrespondanceCim10Pathos(String chaine);
    }
}
