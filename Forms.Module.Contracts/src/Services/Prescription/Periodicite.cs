/*
 * Serializable holder of a single Id, used by Posologie.
 */
using System;

namespace Forms.Module.Contracts.Services.Prescription
{
    [Serializable]
    public class Periodicite
    {
        public System.Int32 Id { get; set; }
    }
}
