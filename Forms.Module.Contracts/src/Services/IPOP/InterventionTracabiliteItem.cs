/*
 * Serializable row of named string columns, optionally tied to a GesteId. Dictionary keys are
 * unique and, with the default comparer, case-sensitive.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.IPOP
{
    [Serializable]
    public class InterventionTracabiliteItem
    {
        public int? GesteId { get; set; }

        public Dictionary<string, string> Colonnes { get; set; }
    }
}
