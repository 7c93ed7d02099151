/*
 * Serializable dosage entry holding an Id, a list of Dose items, and single Rythme, Duree and
 * Periodicite parts. Each reference property stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Prescription
{
    [Serializable]
    public class
      Posologie
    {
        public System.Int32 Id { get; set; }

        public System.Collections.Generic.List<global::Forms.Module.Contracts.Services.Prescription.Dose> Doses { get; set; }

        public global::Forms.Module.Contracts.Services.Prescription.Rythme Rythme { get; set; }
        public global::Forms.Module.Contracts.Services.Prescription.Duree Duree { get; set; }
        public global::Forms.Module.Contracts.Services.Prescription.Periodicite Periodicite { get; set; }

    }
}
