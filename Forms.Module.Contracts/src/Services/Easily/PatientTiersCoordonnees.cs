/*
 * Serializable link from a patient, by PatientID, to a Tiers or TiersCoordonnees entry. It is
 * typed by a relation type and runs from a non-nullable DateDebut to an optional DateCloture.
 */
using System;
namespace Forms.Module.Contracts.Services.Easily
{
    [Serializable]
    public class PatientTiersCoordonnees
    {
        public DateTime? DateCloture { get; set; }
        public DateTime DateDebut { get; set; }
        public int ID { get; set; }
        public int PatientID { get; set; }
        public string SiteCode { get; set; }
        public TypePatientTiersCoordonneesRelation TypePatientTiersCoordonneesRelation { get; set; }
    }
}
