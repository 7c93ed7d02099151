#region Usings

using System;
using System.Runtime.Serialization;

#endregion

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Contrat représentant les informations importantes pour les ATCD d'une inscription à l'ESMS,
    /// il s'agit en fait des ATCD d'un patient
    /// </summary>
    [DataContract, Serializable]
    [KnownType(typeof(DiagnosticAntecedent))]
    [KnownType(typeof(AllergieAntecedent))]
    [KnownType(typeof(FacteurRisqueAntecedent))]
    public class Antecedent
    {
        /// <summary>
        /// Identifiant de l'antécédent
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Atcd important
        /// </summary>
        [DataMember]
        public bool? Important { get; set; }

        /// <summary>
        /// Libellé de l'antécédent
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }

        /// <summary>
        /// Libellé plus complet de l'antécedent
        /// </summary>
        [DataMember]
        public string LibelleComplet { get; set; }

        /// <summary>
        /// Type de l'antécédent
        /// </summary>
        [DataMember]
        public TypeAntecedent TypeAntecedent { get; set; }

        /// <summary>
        /// Date de l'antécédent
        /// </summary>
        [DataMember]
        public string Date { get; set; }

        /// <summary>
        /// Pour faire apparaître l'antécédent en favoris lors de la saisie d'un compte rendu
        /// </summary>
        [DataMember]
        public bool? IsFavoriCr { get; set; }
    }
}
