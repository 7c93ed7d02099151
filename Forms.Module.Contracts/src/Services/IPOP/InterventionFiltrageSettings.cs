/*
 * Serializable filter criteria for selecting interventions: an ApplicationSource, an optional
 * DateDebut/DateFin range, lists of UF codes and statuses, and a flag about
 * OperateurIntervenantId.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.IPOP
{
    [Serializable]
    public class InterventionFiltrageSettings
    {
        public ApplicationSource ApplicationSource { get; set; }

        public DateTime? DateDebut { get; set; }

        public DateTime? DateFin { get; set; }

        public List<string> ListeBlocUfCode { get; set; }

        public List<string> ListeEquipeUfCode { get; set; }

        public List<string> ListeHospitalisationUfCode { get; set; }

        /// <summary>
        /// This is a bool?, so null, true and false are three distinct settings.
        /// </summary>
        public bool? OperateurIntervenantIdRenseigne { get; set; }

        public List<InterventionStatut> ListeStatut { get; set; }
    }
}
