/*
 * Sealed serializable entry naming an intervenant by an optional IntervenantId,
 * IntervenantNomPrenom and a CroIntervenantType.
 */
using System;

namespace Forms.Module.Contracts.Services.IPOP
{
    [Serializable]
    public sealed class CroIntervenant
    {
        public int? IntervenantId { get; set; }

        public string IntervenantNomPrenom { get; set; }

        public CroIntervenantType IntervenantType { get; set; }
    }
}
