/*
 * Serializable record linking a FicheId to a FormulaireSelectionId Guid, with an optional
 * NumEnfant that can be null.
 */
using System;

namespace Forms.Module.Contracts.Services.CapMaternite
{
    [Serializable]
    public class FormulaireSelectionIdFicheIdNumEnfant
    {
        public int FicheId { get; set; }

        public Guid FormulaireSelectionId { get; set; }

        public int? NumEnfant { get; set; }
    }
}
