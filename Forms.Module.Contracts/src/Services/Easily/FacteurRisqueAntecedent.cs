#region Usings

using System;
using System.Runtime.Serialization;

#endregion

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Contrat représentant les informations importantes d'un facteur de risque,
    /// il s'agit d'un antécédent de type facteur de risque
    /// </summary>
    [DataContract, Serializable]
    public class FacteurRisqueAntecedent : Antecedent
    {
        /// <summary>
        /// Type du facteur de risque
        /// </summary>
        [DataMember]
        public TypeFacteurRisque TypeFacteurRisque { get; set; }

        /// <summary>
        /// Etat du facteur de risque
        /// </summary>
        [DataMember]
        public EtatFacteurRisque EtatFacteurRisque { get; set; }

        /// <summary>
        /// Date de début du facteur de risque
        /// </summary>
        [DataMember]
        public string DateDebut { get; set; }

        /// <summary>
        /// Date de fin du facteur de risque
        /// </summary>
        [DataMember]
        public string DateFin { get; set; }

        /// <summary>
        /// Description du facteur de risque
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Quantité du facteur de risque
        /// </summary>
        [DataMember]
        public decimal? Quantite { get; set; }

        /// <summary>
        /// Score de fagerstrom du facteur de risque
        /// </summary>
        [DataMember]
        public decimal? ScoreFagerstrom { get; set; }

        /// <summary>
        /// Commentaire de l'antécédent
        /// </summary>
        [DataMember]
        public string Commentaire { get; set; }
    }
}
