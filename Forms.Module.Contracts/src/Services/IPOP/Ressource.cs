/*
 * Serializable resource entry with an id, a label, a RessourceTypeCategorie and optional
 * IntervenantId and AgendaId values.
 */
using System;

namespace Forms.Module.Contracts.Services.IPOP
{
    [Serializable]
    public class Ressource
    {
        public int RessourceId { get; set; }

        public string Libelle { get; set; }

        public RessourceTypeCategorie RessourceTypeCategorie { get; set; }

        public int? IntervenantId { get; set; }

        public int? AgendaId { get; set; }
    }
}
