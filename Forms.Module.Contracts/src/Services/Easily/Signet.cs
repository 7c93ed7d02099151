using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Représente les informations du signet à renseigner
    /// </summary>
    [Serializable]
    public class Signet
    {
        /// <summary>
        /// Nom du signet
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// Valeur du signet
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Onglet à afficher
        /// </summary>
        public Tab Tab { get; set; }


        /// <summary>
        /// Affiche ou masque la ligne correspondante au signet
        /// </summary>
        public bool Hidden { get; set; }

        /// <summary>
        /// Gras
        /// </summary>
        public bool Bold { get; set; }

        /// <summary>
        /// Italique
        /// </summary>
        public bool Italic { get; set; }


        /// <summary>
        /// Taille du texte de La cellule à forcer
        /// </summary>
        public int? FontSize { get; set; }
        /// <summary>
        /// Coefficient appliqué sur la taille de l'image généré par le signet
        /// </summary>
        public int? FontScale { get; set; }

        /// <summary>
        /// Souligné
        /// </summary>
        public bool Underline { get; set; }


        /// <summary>
        /// Indique s'il est n image
        /// </summary>
        public bool IsImage { get; set; }

        /// <summary>
        /// Format de l'image
        /// </summary>
        public ImageFormat? ImageFormat { get; set; }

        /// <summary>
        /// Indique si l'image doit avoir la taille origine
        /// </summary>
        public bool ImageTailleOrigine { get; set; }

        /// <summary>
        /// Listes de blocs de texte à afficher dans la cellule
        /// </summary>
        public List<Bloc> Collection { get; set; }


        /// <summary>
        /// Indique si le signet est un QR Code
        /// </summary>
        public bool IsQRCode { get; set; }

        /// <summary>
        /// Largeur du QRCode
        /// </summary>
        public int? QRCodeWidth { get; set; }

        /// <summary>
        /// Hauteur du QRCoce
        /// </summary>
        public int? QRCodeHeight { get; set; }


        /// <summary>
        /// Hauteur de l'image en pixel
        /// </summary>
        public int? HauteurImage { get; set; }


        /// <summary>
        /// Largeur de l'image en pixel
        /// </summary>
        public int? LargeurImage { get; set; }


        /// <summary>
        /// Indique si detreminant la valeur chaine de caractère du signet est du HTML
        /// </summary>
        public bool IsHtml { get; set; }

        /// <summary>
        /// Indique si la valeur courante de la valeur du signet est une URL
        /// </summary>
        public bool IsHttp { get; set; }

        /// <summary>
        /// Indique si la valeur courante de la valeur de la cellule est un code barre
        /// </summary>
        public bool IsCodeBarre { get; set; }


        /// <summary>
        /// Libellé à afficher
        /// </summary>
        public string Libelle { get; set; }
    }
}
