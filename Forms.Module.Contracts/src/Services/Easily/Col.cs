using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Représente la valeur de la cellule.
    /// Il s'agit de l'objet le plus imbriqué
    /// </summary>
    [Serializable]
    public class Col
    {
        /// <summary>
        /// Valeur du libellé de la cellule
        /// </summary>
        public string Text { get; set; }


        /// <summary>
        /// Met en gras le contenu de la cellule
        /// </summary>
        public bool Bold { get; set; }

        /// <summary>
        /// Cache le contenu de la cellule
        /// </summary>
        public bool Hidden { get; set; }

        /// <summary>
        /// Tableau à afficher
        /// </summary>
        public Tab Tab { get; set; }


        /// <summary>
        /// Identifiant d'un modèle à injecter
        /// </summary>
        public Guid? ModeleId { get; set; }

        /// <summary>
        /// Listes de signets à envoyer (Ils sera comparé avec les signets du modèle référencé)
        /// </summary>
        public List<Signet> Signets { get; set; }

        /// <summary>
        /// Marge à gauche de la case sur le modèle si le modèle fils est mis en hauteur
        /// </summary>
        public int? LeftMargin { get; set; }

        /// <summary>
        /// Marge en haut de la case sur le modèle si le modèle fils est mis en hauteur
        /// </summary>
        public int? TopMargin { get; set; }

        /// <summary>
        /// Marge à droite de la case sur le modèle si le modèle fils est mis en hauteur
        /// </summary>
        public int? RightMargin { get; set; }

        /// <summary>
        /// Marge en bas de la case si le modèle fils est mis en largeur
        /// </summary>
        public int? BottomMargin { get; set; }


        /// <summary>
        /// Ajoute une bordure à gauche
        /// </summary>
        public bool? LeftBorder { get; set; }

        /// <summary>
        /// Ajoute une bordure en haut
        /// </summary>
        public bool? TopBorder { get; set; }

        /// <summary>
        /// Ajout une bordure à droite
        /// </summary>
        public bool? RightBorder { get; set; }

        /// <summary>
        /// Ajoute une bordure en bas
        /// </summary>
        public bool? BottomBorder { get; set; }

        /// <summary>
        /// Largeur de la colonne en pourctage
        /// </summary>
        public int? WithInPercent { get; set; }


        /// <summary>
        /// Alignement vertical
        /// </summary>
        public VerticalAlignment? VerticalAlignment { get; set; }

        /// <summary>
        /// Alignement horizontale
        /// </summary>
        public HorizontalAlignment? HorizontalAlignment { get; set; }
    }
}
