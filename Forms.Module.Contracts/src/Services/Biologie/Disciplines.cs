/*
 * Serializable contracts for browsing biology disciplines and their results. Disciplines wraps a
 * list of DisciplineBiologie beside an Error string. Each discipline holds two lists of analysis
 * types: TypeAnalyse has string identifiers and a validator, and TypeAnalyseAnapath is keyed by an
 * integer DemDpr with an UmCode. ResultatBiologie holds a single result, and ResultatExamen
 * carries exam metadata as one string.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Biologie
{
    [Serializable]
    public class Disciplines
    {
        /// <summary>
        /// Messages d'erreur
        /// </summary>
        public string Error { get; set; }

        public List<DisciplineBiologie> ListeDisciplines { get; set; }
    }

    [Serializable]
    public class DisciplineBiologie
    {
        public int? DisciplineId { get; set; }

        public string DisciplineCrCode { get; set; }

        public string DisciplineLibelle { get; set; }

        public List<TypeAnalyse> ListeTypeAnalyse { get; set; }

        public List<TypeAnalyseAnapath> ListeTypeAnalyseAnapath { get; set; }
    }

    [Serializable]
    public class TypeAnalyse
    {
        public string AnalyseId { get; set; }

        public string AnalyseLibelle { get; set; }

        public string AnalyseValideur { get; set; }
    }

    [Serializable]
    public class TypeAnalyseAnapath
    {
        public int DemDpr { get; set; }

        public string DemLib { get; set; }

        public string UmCode { get; set; }
    }

    [Serializable]
    public class ResultatBiologie
    {
        public int Id { get; set; }

        public string Libelle { get; set; }

        public string Code { get; set; }

        public DateTime? DatePrelevement { get; set; }

        /// <summary>
        /// The value and both bounds are kept as strings, so comparing a result against its range
        /// means parsing them first.
        /// </summary>
        public string Valeur { get; set; }

        public string ValeurMini { get; set; }

        public string ValeurMax { get; set; }
    }

    /// <summary>
    /// Entity qui contient les informations des resultats metadonnees
    /// </summary>
    [Serializable]
    public class ResultatExamen
    {
        public string AccessionNumber { get; set; }

        public string NumeroDossier { get; set; }

        public DateTime? DateAccueil { get; set; }

        public string CodeUfPrescripteur { get; set; }

        /// <summary>
        /// IdGeste is a non-nullable int, so a missing value reads as 0, while CodeGeste may be
        /// null.
        /// </summary>
        public int IdGeste { get; set; }

        public string CodeGeste { get; set; }

        public string Libelle { get; set; }

        public string LettreStatut { get; set; }

        public string Metadonnees { get; set; }
    }
}
