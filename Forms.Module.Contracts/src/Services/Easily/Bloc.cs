using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Représente un bloc de texte
    /// </summary>
    [Serializable]
    public class Bloc
    {
        /// <summary>
        /// Text à afficher dans le bloc
        /// </summary>
        public string Text { get; set; }


        /// <summary>
        /// Met en gras le contenu s'il s'agit de texte
        /// </summary>
        public bool Bold { get; set; }

        /// <summary>
        /// Indique s'il s'agit du HTML
        /// </summary>
        public bool IsHtml { get; set; }

        /// <summary>
        /// Identifiant d'un modèle à injecter dans le bloc 
        /// </summary>
        public Guid? ModeleId { get; set; }

        /// <summary>
        /// Listes de signets à mettre à jour dans le cas ou un modèle est passé en paramètre
        /// </summary>
        public List<Signet> Signets { get; set; }

        /// <summary>
        ///  Force le saut de paragraphe de fin de page
        /// </summary>
        public bool InsertPageBreakParagraph { get; set; }

        /// <summary>
        /// Force le saut de section dans le word
        /// </summary>
        public bool InsertOddPageSectionBreakParagraph { get; set; }
    }
}
