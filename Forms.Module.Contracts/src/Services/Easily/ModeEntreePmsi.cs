/*
 * Serializable entry with the same Id, Code and Libelle shape as ModeEntree.
 */
using System;

namespace Forms.Module.Contracts.Services.Easily
{
    [Serializable]
    public class ModeEntreePmsi
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Libelle { get; set; }
    }
}
