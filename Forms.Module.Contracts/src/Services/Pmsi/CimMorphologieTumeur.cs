/*
 * Serializable tumour morphology entry with code, Histologie, Comportement and Denomination text.
 * It is valid from DateDebut to an optional DateFin.
 */
using System;

namespace Forms.Module.Contracts.Services.Pmsi
{
    [Serializable]
    public class CimMorphologieTumeur
    {
        public int ID { get; set; }

        public string Code { get; set; }

        public string Histologie { get; set; }

        public string Comportement { get; set; }

        public string Denomination { get; set; }

        public DateTime DateDebut { get; set; }

        public DateTime? DateFin { get; set; }
    }
}
