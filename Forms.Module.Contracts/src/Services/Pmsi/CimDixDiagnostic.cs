/*
 * Serializable diagnosis entry. It holds a category, a code, labels and the EstCodePere flag, and
 * is valid from DateDebutValidite to an optional DateFinValidite.
 */
using System;

namespace Forms.Module.Contracts.Services.Pmsi
{
    [Serializable]
    public class CimDixDiagnostic
    {
        public int ID { get; set; }

        public string Categorie { get; set; }

        public string Code { get; set; }

        public DateTime DateDebutValidite { get; set; }

        public DateTime? DateFinValidite { get; set; }

        public bool EstCodePere { get; set; }

        public string LibelleCourt { get; set; }

        public string LibelleLong { get; set; }
    }
}
