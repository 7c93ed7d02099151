using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Représnte les données des documents paramétrées pour le consentement patiente
    /// </summary>
    [Serializable]
    public class ConsentementDocument
    {
        /// <summary>
        /// Date de don des organes 
        /// </summary>
        public DateTime? DateDon { get; set; }

        /// <summary>
        /// Identifiant du document
        /// </summary>
        public Guid DocumentId { get; set; }


        /// <summary>
        /// Identifiant de métadone 
        /// </summary>
        public Guid? Id { get; set; }


        /// <summary>
        /// Identifiant associant le document
        /// </summary>
        public Guid? IdStorage { get; set; }


        /// <summary>
        /// Libelle du document
        /// </summary>
        public string Libelle { get; set; }
    }
}
