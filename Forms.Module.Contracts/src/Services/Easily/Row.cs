using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Représente une ligne du tableau
    /// </summary>
    [Serializable]
    public class Row
    {
        /// <summary>
        /// Liste des colonnes de la ligne courante
        /// </summary>
        public List<Col> Cols { get; set; }


        /// <summary>
        /// Met en gras la ligne courante
        /// </summary>
        public bool Bold { get; set; }

        /// <summary>
        /// Cache la ligne
        /// </summary>
        public bool Hidden { get; set; }


        /// <summary>
        /// Hauteur de la ligne en point
        /// </summary>
        public int? Height { get; set; }

        /// <summary>
        /// Cette ligne est utilisée pour afficher l'en-tête du du tableau(défine si la ligne se répète à chque page de rapport)
        /// </summary>
        public Boolean? Header { get; set; }
    }
}
