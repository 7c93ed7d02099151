using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Permet de stocker les informations relative aux pièces jointes liées aux contrats d'obsèques
    /// </summary>
    [Serializable]
    public class ContratObsequesPiecesJointe
    {
        /// <summary>
        /// Identifiant de l'enregistrement
        /// </summary>
        public Guid Id { get; set; }


        /// <summary>
        /// Nom du fichier
        /// </summary>
        public string PjFilename { get; set; }

        /// <summary>
        /// Identifiant du storage
        /// </summary>
        public Guid PjIdStorage { get; set; }
    }
}
