/*
 * Serializable information item for an intervention, optionally tied to a GesteId. It is described
 * by Niveau, Type, TypeComplement, a string Valeur and a Validation state.
 */
using System;

namespace Forms.Module.Contracts.Services.IPOP
{
    [Serializable]
    public class InterventionInformation
    {
        public InformationNiveau Niveau { get; set; }

        public int? GesteId { get; set; }

        public InformationType Type { get; set; }

        public string TypeComplement { get; set; }

        public string Valeur { get; set; }

        public InformationValidation Validation { get; set; }
    }
}
