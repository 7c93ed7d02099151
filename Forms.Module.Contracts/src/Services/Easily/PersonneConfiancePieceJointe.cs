using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Permet de stocker les informations relatives aux pièces jointes associés aux personnes de confiance
    /// </summary>
    [Serializable]
    public class PersonneConfiancePieceJointe
    {
        /// <summary>
        /// Identifiant du stoker
        /// </summary>
        public Guid IdStorage { get; set; }

        /// <summary>
        /// Identifiant de l'enregistrement
        /// </summary>
        public Guid Id { get; set; }


        /// <summary>
        /// Nom de la pièce jointe 
        /// </summary>
        public string NomFichier { get; set; }
    }
}
