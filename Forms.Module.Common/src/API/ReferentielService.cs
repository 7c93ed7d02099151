using Forms.Module.Contracts.Services.Easily;
using Forms.Module.Contracts.Services.Referentiel;
using System;
using System.Collections.Generic;

namespace Forms.Module.Common.API
{
    /// <summary>
    /// Reference-table facade covering CTCAE, transfer facilities and ICD-10 / Pathos
    /// correspondence.
    /// </summary>
    public sealed class ReferentielService : ModuleAPIService
    {
        public ReferentielService(ModuleAPI moduleAPI)
            : base(moduleAPI)
        {
        }
        #region CTCAE 

        /// <summary>
        /// Fonction permettant de récupérer le CTCAE suivant son code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public CTCAE CtcaeParCode(string code)
        {
            // Single CTCAE lookup by code.
            return GetService<IReferentielService>().CtcaeParCode(code);
        }

        /// <summary>
        /// Fonction permettant de récupérer la liste des classifications SOC
        /// </summary>
        /// <returns></returns>
        public List<string> CtcaeToutesLesClassificationsSoc()
        {
            // Lists the SOC classifications, which feed CtcaeTousLesTermesParClassificationSoc.
            return GetService<IReferentielService>().CtcaeToutesLesClassificationsSoc();
        }

        /// <summary>
        /// Fonction permettant de récupérer tous les CTCAE suivant une classification SOC et terme
        /// </summary>
        /// <param name="classificationSoc">La classification SOC</param>
        /// <param name="terme">Le terme</param>
        /// <returns></returns>
        public List<CTCAE> CtcaeTousLesCtcaeParClassificationSocEtTerme(string classificationSoc, string terme)
        {
            // Filters by both SOC classification and term. Take both values from the two list
            // calls above.
            return GetService<IReferentielService>().CtcaeTousLesCtcaeParClassificationSocEtTerme(classificationSoc, terme);
        }

        /// <summary>
        /// Fonction permettant de récupérer tous les termes suivant une classification SOC
        /// </summary>
        /// <param name="classificationSOC"></param>
        /// <returns></returns>
        public List<string> CtcaeTousLesTermesParClassificationSoc(string classificationSOC)
        {
            return GetService<IReferentielService>().CtcaeTousLesTermesParClassificationSoc(classificationSOC);
        }

        #endregion
        /// <summary>
        /// Récupération des établissement de transfert
        /// </summary>
        /// <returns>Renvoie une liste des établissements</returns>
        public List<EtablissementTransfert> GetEtablissementTransfert(String chaine)
        {
            // Search on the given string, forwarded unchanged.
            return GetService<IReferentielService>().GetEtablissementTransfert(chaine);
        }

        /// <summary>
        /// Récupération de la liste des correspondances CIM10 Pathos
        /// </summary>
        /// <param name="chaine"></param>
        /// <returns></returns>
        public List<CorrespondanceCim10Pathos> GetCorrespondanceCim10Pathos(string chaine)
        {
            // The public name differs from the service method, RecupererCorrespondanceCim10Pathos,
            // which it wraps.
            return GetService<IReferentielService>().RecupererCorrespondanceCim10Pathos(chaine);
        }
    }
}
