/*
 * Serializable attachment record. It holds a title, a comment, optional dates, document and
 * specialty type codes, optional document and parent ids, a sharing level, the file content and a
 * file name with extension.
 */
using System;

namespace Forms.Module.Contracts.Services.PieceJointe
{
    [Serializable]
    public class PieceJointe
    {
        public string Titre { get; set; }

        public string Commentaire { get; set; }

        public DateTime? CreationDate { get; set; }

        public DateTime? RealisationDate { get; set; }

        public string DocumentTypeCode { get; set; }

        public string SpecialiteTypeCode { get; set; }

        public Guid? DocumentId { get; set; }

        public Guid? DocumentParentId { get; set; }

        public PieceJointePartageNiveau Partage { get; set; }

        /// <summary>
        /// Document holds the whole file in memory, and the full content is written each time the
        /// object is serialized.
        /// </summary>
        public byte[] Document { get; set; }

        public int? IntervenantFonctionnel { get; set; }

        public string NomFichierAvecExtension { get; set; }
    }
}
