using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Biologie
{
    /// <summary>
    /// Wrapper for analysis results, with Error filled in on failure.
    /// </summary>
    [Serializable]
    public class ResultatsAnalyse
    {
        /// <summary>
        /// Messages d'erreur
        /// </summary>
        public string Error { get; set; }

        public List<ResultatAnalyse> ListeResultatAnalyse { get; set; }
    }

    /// <summary>
    /// A single analysis result. A value may be numeric, textual or both.
    /// </summary>
    [Serializable]
    public class ResultatAnalyse
    {
        /// <summary>
        /// Obtient ou défini le chapitre de l'analyse
        /// </summary>
        public CategorieAnalyse TypeAnalyse { get; set; }

        /// <summary>
        /// Obtient ou défini le libellé met Tech du libellé de l'analyse passé
        /// </summary>
        public string NomProvider { get; set; }

        /// <summary>
        /// Obtient ou défini le commentaire
        /// </summary>
        public string AnalyseCommentaire { get; set; }

        /// <summary>
        /// Obtient ou défini le numéro de la demande du lot
        /// </summary>
        public string AnalyseDemandeId { get; set; }

        /// <summary>
        /// Obtient ou défini la date du résultat
        /// </summary>
        public DateTime? Analysedate { get; set; }

        /// <summary>
        /// Obtient ou défini la valeur numérique
        /// </summary>
        public double? AnalyseNumericValue { get; set; }

        /// <summary>
        /// Obtient ou défini l'unité du résultat
        /// </summary>
        public string AnalyseUnite { get; set; }

        /// <summary>
        /// Obtient ou défini la valeur texte
        /// </summary>
        public string AnalyseTextValue { get; set; }

        /// <summary>
        /// Obtient ou défini le libellé du résultat
        /// </summary>
        public string AnalyseLibelle { get; set; }

        /// <summary>
        /// Obtient ou défini pour des résultats chiffré l'identifiant du lot résultat
        /// </summary>
        public int ResultatAnalyseId { get; set; }

        /// <summary>
        /// Obtient ou défini l'identifiant unique du lot résultat
        /// </summary>
        public string ResultatAnalyseSousId { get; set; }

        /// <summary>
        /// Obtient ou défini l'identifiant de l'analyse
        /// </summary>
        public int? AnalyseId { get; set; }

        /// <summary>
        /// Obtient ou défini le code de l'analyse
        /// </summary>
        public string AnalyseCode { get; set; }

        /// <summary>
        /// Obtient ou défini la borne supérieure du résultat
        /// </summary>
        public float? AnalyseBorneSuperieure { get; set; }

        /// <summary>
        /// Obtient ou défini la borne inférieure du résultat
        /// </summary>
        public float? AnalyseBorneInferieure { get; set; }

        /// <summary>
        /// Reference type: null when no status is supplied.
        /// </summary>
        public StatutResultat Statut { get; set; }

        public string AnalyseValideur { get; set; }
    }

    /// <summary>
    /// Status made of a code and a label, shared by DemandeResultat and ResultatAnalyse.
    /// </summary>
    [Serializable]
    public class StatutResultat
    {
        public string Code { get; set; }

        public string Libelle { get; set; }
    }

    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class DemandeAnalyse
    {
        [System.Runtime.Serialization.DataMember]
        public int Id { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Libelle { get; set; }
    }

    [Serializable]
    public class Groupe
    {
        public int Id { get; set; }

        public string Libelle { get; set; }

        public List<DemandeAnalyse> DemandesAnalyse { get; set; }
    }

    /// <summary>
    /// Sampling and result dates, either of which may be null.
    /// </summary>
    [Serializable]
    public class InformationsBhr
    {
        public DateTime? DatePrelevement { get; set; }

        public DateTime? DateResultat { get; set; }
    }
}
