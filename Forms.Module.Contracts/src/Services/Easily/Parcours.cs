/*
 * Serializable Parcours progress record: a reference id, an optional started id, a label,
 * completed and total step counts, and a ParcoursAvancement status.
 */
using System;
namespace Forms.Module.Contracts.Services.Easily
{
    [Serializable]
    public class Parcours
    {
        public long? IdParcoursDemarre { get; set; }
        public long IdParcoursREF { get; set; }
        public string Libelle { get; set; }
        public int NombreEtapesRealisees { get; set; }
        public int NombreEtapesTotal { get; set; }
        public ParcoursAvancement Statut { get; set; }
    }
}
