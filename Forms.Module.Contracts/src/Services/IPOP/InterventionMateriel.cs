/*
 * Serializable material entry: a Ressource, a SousType string, a comment, a list of
 * MaterielConstante values and an optional GesteId.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.IPOP
{
    [Serializable]
    public class InterventionMateriel
    {
        public Ressource Materiel { get; set; }

        public string SousType { get; set; }

        public string Commentaire { get; set; }

        public List<MaterielConstante> ListeConstantes { get; set; }

        public int? GesteId { get; set; }
    }
}
