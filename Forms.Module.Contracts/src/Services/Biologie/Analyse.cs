/*
 * Plain serializable data holders for laboratory analyses. An Analyse identifies one analysis by
 * its code, responsibility-centre code, sampling date and prescriber. CritereAnalyse pairs an
 * analysis code with a list of centre codes. Resultat carries one result value in text and numeric
 * form, with its bounds, unit and parent Analyse.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Biologie
{
    [Serializable]
    public class Analyse
    {
        public int? IdAnalyse { get; set; }

        public string CodeAnalyse { get; set; }

        public string CodeCentreReponsabilite { get; set; }

        public DateTime? DatePrelevement { get; set; }

        public string Prescripteur { get; set; }
    }

    [Serializable]
    public class CritereAnalyse
    {
        public string CodeAnalyse { get; set; }

        public List<string> CodeCentresResponsabilite { get; set; }
    }

    [Serializable]
    public class Resultat
    {
        public int Id { get; set; }

        public string TxtValeur { get; set; }

        public decimal? NumValeur { get; set; }

        public DateTime? DateSaisie { get; set; }

        public DateTime? DateEdition { get; set; }

        /// <summary>
        /// The bounds are double while NumValeur is decimal, so comparing a value against its
        /// bounds needs an explicit conversion.
        /// </summary>
        public double? BorneSup { get; set; }

        public double? BorneInf { get; set; }

        public string Unite { get; set; }

        public Analyse Analyse { get; set; }

        public int? IntervenantId { get; set; }

    }
}
