using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Permet de stocker les informations relative au contrat d'obsèques
    /// </summary>
    [Serializable]
    public class ContratObseques
    {
        /// <summary>
        /// Identifiant de l'enregistrement
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Patient concérné par le contrat d'obsèques
        /// </summary>
        public int PatientId { get; set; }


        /// <summary>
        /// Indique si l'enregistrement est valide ou non
        /// </summary>
        public bool? Existe { get; set; }

        /// <summary>
        /// Identifiant de l'intervant qui a initialisé la saisie
        /// </summary>
        public int IntervenantId { get; set; }


        /// <summary>
        /// Date de création de l'enregistrement dans la base de données
        /// </summary>
        public DateTime DateCreation { get; set; }

        /// <summary>
        /// Nom de la société qui s'occupe de l'intervention
        /// </summary>
        public string NomSociete { get; set; }


        /// <summary>
        /// Adresses et informations complémentaires de la société qui s'occupe de l'intervation
        /// </summary>
        public string CoordonneesSociete { get; set; }

        /// <summary>
        /// Statuts du contrat
        /// </summary>
        public int EtatId { get; set; }

        /// <summary>
        /// Historisations des actes effectuées sur l'enregistrement
        /// </summary>
        public List<ContratObsequesHisto> ObsequesHistos { get; set; }

        /// <summary>
        /// Listes des pièces jointes associées à l'enregistrement
        /// </summary>
        public List<ContratObsequesPiecesJointe> ObsequesPiecesJointes { get; set; }
    }
}
