/*
 * Serializable link from a FormulaireId to an optional GesteId and an optional int
 * DominhoFicheGUID.
 */
using System;

namespace Forms.Module.Contracts.Services.IPOP
{
    [Serializable]
    public class InterventionFormulaireFiche
    {
        public int FormulaireId { get; set; }

        public int? GesteId { get; set; }

        public int? DominhoFicheGUID { get; set; }
    }
}
