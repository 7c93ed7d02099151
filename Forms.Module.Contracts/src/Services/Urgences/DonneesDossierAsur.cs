using System;

namespace Forms.Module.Contracts.Services.Urgences
{
    /// <summary>
    /// Classe prennant les données du dossier d'urgence pour la duplication.
    /// </summary>
    [Serializable]
    public class DonneesDossierAsur
    {
        /// <summary>
        /// Identifiant du dossier d'urgence.
        /// </summary>
        public int DossierId { get; set; }

        /// <summary>
        /// Date de sortie du patient.
        /// </summary>
        public DateTime DateSortie { get; set; }

        /// <summary>
        /// motif.
        /// </summary>
        public string Motif { get; set; }

        /// <summary>
        /// Historique de l'urgence.
        /// </summary>
        public string Historique { get; set; }

        /// <summary>
        /// Traitement habituel.
        /// </summary>
        public string TraitementHabituel { get; set; }

    }
}
