using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Représente lespièces jointes d'un formulaire de consentement
    /// </summary>
    [Serializable]
    public class ConsentementPieceJointe
    {
        /// <summary>
        /// Identifiant de l'enregistrement
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Nom de la pièce jointe
        /// </summary>
        public string PjFilename { get; set; }

        /// <summary>
        /// Identifiant du stockage où est stockée la pièce jointe
        /// </summary>
        public Guid PjIdStorage { get; set; }
    }
}
