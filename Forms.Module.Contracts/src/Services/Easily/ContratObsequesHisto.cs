using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Permet de stocker les informations revtif aux actes effectués sur les contrats d'obsèques
    /// </summary>
    [Serializable]
    public class ContratObsequesHisto
    {

        /// <summary>
        /// Identifiant de l'enregistrement histo
        /// </summary>
        public Guid HistoId { get; set; }

        /// <summary>
        /// Identifiant de l'enregistrement
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Date à laquelle a été enregistré l'histrorisation
        /// </summary>
        public DateTime DateModification { get; set; }


        /// <summary>
        /// Identifiant du médecin qui fait l'histo
        /// </summary>
        public int IntervenantId { get; set; }

        /// <summary>
        /// Statut de l'envoi des faire-part
        /// </summary>
        public int EtatId { get; set; }


        /// <summary>
        /// Nom de la société qui s'occupe de l'intervention
        /// </summary>
        public string NomSociete { get; set; }

        /// <summary>
        /// Adresses et informations complémentaires de la société qui s'occupe de l'intervation
        /// </summary>
        public string CoordonneesSociete { get; set; }

        /// <summary>
        /// Indique si l'enregistrement est valide ou non
        /// </summary>
        public bool? Existe { get; set; }
    }
}
