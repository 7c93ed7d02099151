/*
 * Serializable relation type with ID and Libelle, used by PatientTiersCoordonnees.
 */
using System;

namespace Forms.Module.Contracts.Services.Easily
{
    [Serializable]
    public class TypePatientTiersCoordonneesRelation
    {
        public int ID { get; set; }
        public string Libelle { get; set; }
    }
}
