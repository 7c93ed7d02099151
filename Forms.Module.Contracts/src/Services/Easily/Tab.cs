using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Représente un tableau à mettre dans la cellule du document Final
    /// </summary>
    [Serializable]
    public class Tab
    {
        /// <summary>
        /// Libellé affiché 
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Listes de ligne à afficher
        /// </summary>
        public List<Row> Rows { get; set; }


        /// <summary>
        /// Met en gras le contenu s'il s'agit de texte
        /// </summary>
        public bool Bold { get; set; }

        /// <summary>
        /// Cache le tableau
        /// </summary>
        public bool Hidden { get; set; }

        /// <summary>
        /// Largeur du tableau
        /// </summary>
        public double? Width { get; set; }

        /// <summary>
        /// Unité de la largeur
        /// </summary>
        public WidthUnit? WidthUnit { get; set; }
    }
}
