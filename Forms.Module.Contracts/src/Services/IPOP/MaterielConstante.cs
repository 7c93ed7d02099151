/*
 * Serializable labelled reading with a Unite and an optional Ordre. Valeur is held as text, not as
 * a number.
 */
using System;

namespace Forms.Module.Contracts.Services.IPOP
{
    [Serializable]
    public class MaterielConstante
    {
        public string Libelle { get; set; }

        public string Valeur { get; set; }

        public string Unite { get; set; }

        public int? Ordre { get; set; }
    }
}
