using System;
using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Prescription
{
    /// <summary>
    /// Contrat de données pour une durée
    /// </summary>
    [DataContract]
    [Serializable]
    public class Duree
    {
        /// <summary>
        /// Identifiant de la durée
        /// </summary>
        [DataMember]
        public int Id { get; set; }
        /// <summary>
        /// Type de la durée. [1] : Chronique règlementé, [2] : Titration, [3] : Chronique non réglementé, [4] : Intermittente
        /// </summary>
        [DataMember]
        public DureeType TypeDuree { get; set; }
        /// <summary>
        /// Pour toute type de durée, initialisé avec la date du jour. Date (MMdd) pour le chronique réglementé (NULL pour le prédéfini)
        /// </summary>
        [DataMember]
        public DateTime DateDebut { get; set; }
        /// <summary>
        /// Date de fin, requise pour la titration
        /// </summary>
        [DataMember]
        public DateTime? DateFin { get; set; }
        /// <summary>
        /// Valeur durée, requise pour les types autres que Titration
        /// </summary>
        [DataMember]
        public int? DureeValeur { get; set; }
        /// <summary>
        /// identifiant unité durée
        /// </summary>
        [DataMember]
        public int? DureeUniteId { get; set; }
    }
}
