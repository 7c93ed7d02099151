using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Permet de lancer la génération de plusieurs modèles à la fois
    /// </summary>
    [Serializable]
    public class ModeleImpressionMultiple
    {

        /// <summary>
        /// Identifiant du modèle à imprimer
        /// </summary>
        public Guid ModeleId { get; set; }
        /// <summary>
        /// Liste des signets à renseigner
        /// </summary>
        public List<Signet> Signets { get; set; }
        /// <summary>
        /// Liste de Ids de Fiches que l'on essais d'utiliser pour la génération.
        /// </summary>
        public List<int> PreferredFicheIds { get; set; }
    }
}
