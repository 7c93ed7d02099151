using System;

// ReSharper disable once CheckNamespace

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Entité de base pour les objets de type Venue.
    /// Contient les informations minimales nécessaires au module Forms.
    /// </summary>
    [Serializable]
    public sealed class Venue
    {
        /// <summary>
        /// Obtient ou défini la date d'admission
        /// </summary>
        public DateTime? DateAdmission { get; set; }

        /// <summary>
        /// Obtient la date de presentation max pour les Venues preadmission
        /// </summary>
        public DateTime? DatePresentationMax { get; set; }

        /// <summary>
        /// Obtient la date de presentation min pour les Venues preadmission
        /// </summary>
        public DateTime? DatePresentationMin { get; set; }

        /// <summary>
        /// Obtient ou défini la date de sortie
        /// </summary>
        public DateTime? DateSortie { get; set; }

        /// <summary>
        /// Etat du venue
        /// </summary>
        public EtatVenue Etat { get; set; }

        /// <summary>
        /// Indique si le patient beneficie du dispositif IALDHO
        /// </summary>
        public bool Ialdho { get; set; }

        /// <summary>
        /// Identifiant de la venue
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Obtient ou défini le mode d'entrée
        /// </summary>
        public string ModeEntree { get; set; }

        /// <summary>
        /// Obtient ou défini le mode d'entrée PMSI
        /// </summary>
        public string ModeEntreePmsi { get; set; }

        /// <summary>
        /// Obtient ou défini le mode de provenance PMSI
        /// </summary>
        public string ModeProvenancePmsi { get; set; }

        /// <summary>
        /// Obtient ou défini le mode de sortie
        /// </summary>
        public string ModeSortie { get; set; }

        /// <summary>
        /// Obtient ou défini le numero de la venue
        /// </summary>
        public string Numero { get; set; }

        /// <summary>
        /// Identifiant du patient associé à la venue
        /// </summary>
        public int PatientId { get; set; }

        /// <summary>
        /// Objet patient lié
        /// </summary>
        public Patient Patient { get; set; }

        /// <summary>
        /// Risque
        /// </summary>
        public string Risque { get; set; }

        /// <summary>
        /// Séjours liés
        /// </summary>
        public Sejour[] Sejours { get; set; }

        /// <summary>
        /// Code du site
        /// </summary>
        public string SiteCode { get; set; }

        /// <summary>
        /// Type du venue
        /// </summary>
        public TypeVenue Type { get; set; }

        /// <summary>
        /// Code de l'UF d'admission
        /// </summary>
        public string UfAdmissionCode { get; set; }
    }
}
