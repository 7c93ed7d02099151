/*
 * Serializable tumour topology entry with code, localisation texts, a validity period and a link
 * to its chapter.
 */
using System;

namespace Forms.Module.Contracts.Services.Pmsi
{
    [Serializable]
    public class CimTopologieTumeur
    {
        public int ID { get; set; }

        public string Code { get; set; }

        public string Localisation { get; set; }

        public string SousLocalisation { get; set; }

        public string Denomination { get; set; }

        public string Note { get; set; }

        public DateTime DateDebut { get; set; }

        public DateTime? DateFin { get; set; }

        public int ChapitreID { get; set; }

        /// <summary>
        /// Chapitre is virtual, so a derived type can override it. ChapitreID and Chapitre are set
        /// independently, and nothing here keeps them matching.
        /// </summary>
        public virtual CimTopologieChapitre Chapitre { get; set; }
    }
}
