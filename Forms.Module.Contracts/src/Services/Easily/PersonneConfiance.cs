using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Permet de stocker les informations relatives à la personne de confiance
    /// </summary>
    [Serializable]
    public class PersonneConfiance
    {
        /// <summary>
        /// Télephone de la personne de confiance
        /// </summary>
        public string Telephone { get; set; }


        /// <summary>
        /// Etat de la personne de confiance
        /// </summary>
        public int? EtatId { get; set; }


        /// <summary>
        /// Date d'annulation
        /// </summary>
        public DateTime? DateAnnulation { get; set; }


        /// <summary>
        /// Motif d'annulation
        /// </summary>
        public string AnnulationMotif { get; set; }

        /// <summary>
        /// Indique si l'incapacité à designer une personne sera faite ultérieurement
        /// </summary>
        public bool? Ulterieurement { get; set; }

        /// <summary>
        /// Identifiant de la venue liée à cette personne de confiance
        /// </summary>
        public int? VenueId { get; set; }


        /// <summary>
        /// Coordonnées de la personne de conffiance
        /// </summary>
        public string Coordonnees { get; set; }

        /// <summary>
        /// Indique si le patient est dans l'incapacité à designer une personne de confiance 
        /// </summary>
        public bool? IncapaciteDesigner { get; set; }


        /// <summary>
        /// Nom et prénom de la personne de confiance
        /// </summary>
        public string NomPrenom { get; set; }


        /// <summary>
        /// Personnes désignées
        /// </summary>
        public bool? PersonneDesigne { get; set; }


        /// <summary>
        /// Date de l'information du patient
        /// </summary>
        public DateTime? DatePatientInforme { get; set; }

        /// <summary>
        /// Patient informé
        /// </summary>
        public bool? PatientInforme { get; set; }

        /// <summary>
        /// Date mise à jour
        /// </summary>
        public DateTime DateCreation { get; set; }

        /// <summary>
        /// Identifiant de l'intervant
        /// </summary>
        public int IntervenantId { get; set; }

        /// <summary>
        /// Identifiant du patient
        /// </summary>
        public int PatientId { get; set; }


        /// <summary>
        /// Identifant de l'enregistrement
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Date de désignation de la personne de confiance par le patient
        /// </summary>
        public DateTime? DatePersonneDesigne { get; set; }


        /// <summary>
        /// Pièces jointes principales des personnes de confiance
        /// </summary>
        public List<PersonneConfiancePieceJointe> PiecesJointes { get; set; }
    }
}
