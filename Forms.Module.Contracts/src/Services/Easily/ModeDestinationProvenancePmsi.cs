/*
 * Serializable code-and-label entry with an integer identifier and no behaviour.
 */
using System;

namespace Forms.Module.Contracts.Services.Easily
{
    [Serializable]
    public class ModeDestinationProvenancePmsi
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Libelle { get; set; }
    }
}
