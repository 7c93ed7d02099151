using System;

namespace Forms.Module.Contracts.Services.Urgences
{
    /// <summary>
    /// Classe retournant les dossier d'urgence suite à une recherche.
    /// </summary>
    [Serializable]
    public class DossierAsurRecent
    {
        /// <summary>
        /// Identifiant du dossier.
        /// </summary>
        public int DossierId { get; set; }

        /// <summary>
        /// Date de sortie.
        /// </summary>
        public DateTime DateSortie { get; set; }
        
    }
}
