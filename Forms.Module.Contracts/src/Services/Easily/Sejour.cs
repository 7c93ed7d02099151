using System;

// ReSharper disable once CheckNamespace

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Entité de base pour les objets de type Sejour.
    /// Contient les informations minimales nécessaires au module Forms.
    /// </summary>
    [Serializable]
    public sealed class Sejour
    {
        /// <summary>
        /// Obtient ou défini la date d'entrée du séjour
        /// </summary>
        public DateTime? DateEntree { get; set; }

        /// <summary>
        /// Obtient ou défini la date de sortie du séjour.
        /// Null si toujours en cours
        /// </summary>
        public DateTime? DateSortie { get; set; }

        /// <summary>
        /// Obtient ou défini l'identifiant du séjour
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Obtient ou défini le numero du séjour
        /// </summary>
        public string Numero { get; set; }

        /// <summary>
        /// Obtient ou défini le code du site geographique d'hospitalisation
        /// </summary>
        public string SiteCode { get; set; }

        /// <summary>
        /// Obtient ou défini le code de l'UF d'hospitalisation principale du sejour
        /// </summary>
        public string UfCode { get; set; }

        /// <summary>
        /// Venue associé à ce séjour
        /// </summary>
        public Venue Venue { get; set; }

        /// <summary>
        /// Identifiant du Venue associé à ce séjour
        /// </summary>
        public int VenueId { get; set; }

        /// <summary>
        /// Type de chambre est chambre particulière
        /// </summary>
        public bool ChambreParticuliere { get; set; }

        /// <summary>
        /// Code PAC
        /// </summary>
        public string CodePac { get; set; }

        /// <summary>
        /// Code UF hebergement
        /// </summary>
        public string CodeUFHebergement { get; set; }

        /// <summary>
        /// Code UF medicale
        /// </summary>
        public string CodeUFMedicale { get; set; }

        /// <summary>
        /// Date de creation
        /// </summary>
        public DateTime? DateCreation { get; set; }

        /// <summary>
        /// Date du debut de la permission
        /// </summary>
        public DateTime? DateDepartPermission { get; set; }

        /// <summary>
        /// Date de modification
        /// </summary>
        public DateTime? DateModification { get; set; }

        /// <summary>
        /// Date du retour de la permission
        /// </summary>
        public DateTime? DateRetourPermission { get; set; }

        /// <summary>
        /// Est ce que le séjour est de type activité libérale
        /// </summary>
        public bool EstActiviteLiberale { get; set; }

        /// <summary>
        /// Est ce que le séjour est supprimé
        /// </summary>
        public bool EstSupprime { get; set; }

        /// <summary>
        /// Est ce que le séjour est validé en ALD
        /// </summary>
        public bool EstValidationALD { get; set; }

        /// <summary>
        /// Est ce que le séjour est le dernier mouvement existant de la venue
        /// </summary>
        public bool EstDernierSejour { get; set; }

        /// <summary>
        /// Médecin responsable du séjour
        /// </summary>
        public Intervenant MedecinResponsable { get; set; }

        /// <summary>
        /// Identifiant du médecin responsable du séjour
        /// </summary>
        public int? MedecinResponsableID { get; set; }

        /// <summary>
        /// Numero de passage
        /// </summary>
        public string NumeroPassage { get; set; }

        /// <summary>
        /// Est une seance
        /// </summary>
        public bool Seance { get; set; }

        /// <summary>
        /// Type de séjour
        /// </summary>
        public TypeSejour Type { get; set; }

        /// <summary>
        /// Type de permission
        /// </summary>
        public string TypePermission { get; set; }

        /// <summary>
        /// Identifiant du Venue associé à ce séjour
        /// </summary>
        public int VenueID { get; set; }
    }
}
