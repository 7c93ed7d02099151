/*
 * Serializable appointment filter: a non-nullable DateDebut to DateFin window, an IncludeDeleted
 * flag, optional lists of agenda ids, sub-type ids, agenda types, CrCodes, natures and statuses,
 * and nullable flags.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Easily
{
    [Serializable]
    public class RendezVousFiltrageSettings
    {
        public DateTime DateDebut { get; set; }
        public DateTime DateFin { get; set; }
        public bool IncludeDeleted { get; set; }
        /// <summary>
        /// Nullable, unlike IncludeDeleted, so it can be left unset instead of being forced to true
        /// or false.
        /// </summary>
        public bool? IncludeRendezVousDeGroupe { get; set; }
        public int? IntervenantIdFiltrage { get; set; }
        public List<int> ListeAgendaId { get; set; }
        public List<int> ListeAgendaSousTypeId { get; set; }
        public List<AgendaType> ListeAgendaType { get; set; }
        public List<string> ListeCrCode { get; set; }
        public List<RendezVousNature> ListeNature { get; set; }
        public List<RendezVousStatut> ListeStatut { get; set; }
        public bool? Medical { get; set; }
    }
}
