/*
 * Forwards act searches to the IActeService obtained through the inherited GetService. It adds no
 * logic of its own, so arguments and results pass through unchanged.
 */
using System;
using System.Collections.Generic;
using Forms.Module.Contracts.Services.Acte;

namespace Forms.Module.Common.API
{
        public sealed class ActeService : ModuleAPIService
        {
            public ActeService(ModuleAPI moduleAPI)
                : base(moduleAPI)
            {
            }
            /// <summary>
            /// The service is resolved again on each call. The patient list, both date bounds, the
            /// options and the act types are handed on untouched, so any inclusive or exclusive
            /// handling of the range happens inside IActeService.
            /// </summary>
            public List<ActesIntegres> RechercherActesParListePatientsEtDateExecution(List<int> patientsID, DateTime dateDebutInclue, DateTime dateFinExclue, RechercheOptionsEnum options, CollecteurActeType[] acteTypes)
            {
                return GetService<IActeService>().RechercherActesParListePatientsEtDateExecution(patientsID, dateDebutInclue, dateFinExclue, options, acteTypes);
            }
            public ActesIntegres RechercherActesParIntervention(string externeId, string applicationCode, string applicationName, RechercheOptionsEnum options)
            {
                return GetService<IActeService>().RechercherActesParIntervention(externeId, applicationCode, applicationName, options);
            }
        }
}
