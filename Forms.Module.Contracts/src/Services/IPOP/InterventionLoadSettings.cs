/*
 * Serializable set of bool? flags that choose which information groups to include when loading an
 * intervention. Each flag can be null, true or false.
 */
using System;

namespace Forms.Module.Contracts.Services.IPOP
{
    [Serializable]
    public class InterventionLoadSettings
    {
        public bool? IncludeInfosCheckListSecuritePatient { get; set; }

        public bool? IncludeInfosFeuilleDeSalle { get; set; }

        public bool? IncludeInfosGenerales { get; set; }

        public bool? IncludeInfosTracabilite { get; set; }

        public bool? IncludeTout { get; set; }
    }
}
