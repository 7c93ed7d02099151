using System;

namespace Forms.Module.Common
{
    /// <summary>
    /// Représente le mode d'ouverture de la fiche.
    /// </summary>
    [Serializable]
    public enum OpeningMode
    {
        /// <summary>
        /// La fiche est ouverte en création.
        /// </summary>
        Creation,
        /// <summary>
        /// La fiche est ouverte en édition.
        /// </summary>
        Edition
    }
}
