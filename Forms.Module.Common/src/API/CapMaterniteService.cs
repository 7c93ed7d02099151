/*
 * Wraps ICapMaterniteService through the inherited GetService, forwarding every call with its
 * arguments unchanged. Unlike BiologieService, nothing is read from EditionContext: user and
 * intervenant ids are supplied by the caller in the writing methods. The dictionaries and lists
 * returned are whatever the service produces, with no copying or filtering here.
 */
using System;
using System.Collections.Generic;
using Forms.Module.Contracts.Services.CapMaternite;

namespace Forms.Module.Common.API
{
    public sealed class CapMaterniteService : ModuleAPIService
    {
        public CapMaterniteService(ModuleAPI moduleAPI)
            : base(moduleAPI)
        {
        }

        public Dictionary<int, string> GetDicDossierByPatient(int patientId)
        {
            return GetService<ICapMaterniteService>().GetDicDossierByPatient(patientId);
        }

        public Dictionary<int, Guid> GetDicFicheByDossier(int dossierId)
        {
            return GetService<ICapMaterniteService>().GetDicFicheByDossier(dossierId);
        }

        /// <summary>
        /// The bool result is the service's own success flag, passed back as is. The alerts,
        /// patient, fiche and centre code are all caller supplied.
        /// </summary>
        public bool EnregistrerAlertes(int utilisateurId, List<RmiAlerte> listeAlertes, int patientId, int ficheId, string crCode)
        {
            return GetService<ICapMaterniteService>().EnregistrerAlertes(utilisateurId, listeAlertes, patientId, ficheId, crCode);
        }

        public bool SupprimerAlertes(int utilisateurId, List<int> listeAlerteId, string crCode)
        {
            return GetService<ICapMaterniteService>().SupprimerAlertes(utilisateurId, listeAlerteId, crCode);
        }

        public List<RmiAlerte> GetRmiEtRmq(int patientId, int ficheId)
        {
            return GetService<ICapMaterniteService>().GetRmiEtRmq(patientId, ficheId);
        }

        /// <summary>
        /// Only fiches whose form Guid appears in formIdFichesCibles are asked for. The mapping
        /// from Guid to string is built by the service.
        /// </summary>
        public Dictionary<Guid, string> GetFichesAssocieesByFicheId(int patientId, int ficheSourceId, List<Guid> formIdFichesCibles)
        {
            return GetService<ICapMaterniteService>().GetFichesAssocieesByFicheId(patientId, ficheSourceId, formIdFichesCibles);
        }

        /// <summary>
        /// dossierId is nullable and is forwarded as null when absent, leaving the service to
        /// decide the scope.
        /// </summary>
        public List<FormulaireSelectionIdFicheIdNumEnfant> GetFichesPourSignetsSpecifiquesExamenPediatrique(int utilisateurId, int patientId, int? dossierId)
        {
            return GetService<ICapMaterniteService>().GetFichesPourSignetsSpecifiquesExamenPediatrique(utilisateurId, patientId, dossierId);
        }

        public Guid? GetMaterniteGuidByDossier(int dossierId)
        {
            return GetService<ICapMaterniteService>().GetMaterniteGuidByDossier(dossierId);
        }

        /// <summary>
        /// The Guid is stored against the dossier under the given intervenant. The result is the
        /// service's success flag.
        /// </summary>
        public bool SetMaterniteGuidByDossier(int dossierId, Guid guidMat, int intervenantId)
        {
            return GetService<ICapMaterniteService>().SetMaterniteGuidByDossier(dossierId, guidMat, intervenantId);
        }

        /// <summary>
        /// Both numEnfant and the patient list are forwarded as given, including a null numEnfant.
        /// </summary>
        public List<Contracts.Services.CapMaternite.RmiAlerte> RecupererRmi(int dossierId, List<int> patientIds, byte? numEnfant)
        {
            return GetService<ICapMaterniteService>().RecupererRmi(dossierId, patientIds, numEnfant);
        }
    }
}
