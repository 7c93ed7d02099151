using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Permet de stocker les informations relatives à un consentement
    /// </summary>
    [Serializable]
    public class Consentement
    {
        /// <summary>
        /// Identifiant de l'enregistrement
        /// </summary>
        public Guid Id { get; set; }


        /// <summary>
        /// Commentaires liés à l'enregistrement principal
        /// </summary>
        public string Commentaires { get; set; }

        /// <summary>
        /// Date de création de l'enregistrement
        /// </summary>
        public DateTime DateCreation { get; set; }

        /// <summary>
        /// Date à laquelle la décision a été prise 
        /// </summary>
        public DateTime? DateDecision { get; set; }


        /// <summary>
        /// Générale
        /// </summary>
        public bool? General { get; set; }

        /// <summary>
        /// Intervanat à l'origine de l'enregistrement
        /// </summary>
        public int IntervenantId { get; set; }


        /// <summary>
        /// Nomenclature associée
        /// </summary>
        public Guid NomenclatureId { get; set; }


        /// <summary>
        /// Numéro du patient
        /// </summary>
        public int PatientId { get; set; }

        /// <summary>
        /// services liée à l'enregistreemnt
        /// </summary>
        public string Services { get; set; }


        /// <summary>
        /// Identifiant décrivant le statut de la décision
        /// </summary>
        public int? StatutDecisionId { get; set; }


        /// <summary>
        /// Statut de la décision
        /// </summary>
        public ConsentementStatutDecision StatutDecision { get; set; }

        /// <summary>
        /// Documents liée à l'enregistrement
        /// </summary>
        public List<ConsentementDocument> Documents { get; set; }


        /// <summary>
        /// Pièces jointes associées à l'enregistrement
        /// </summary>
        public List<ConsentementPieceJointe> PiecesJointes { get; set; }
    }
}
