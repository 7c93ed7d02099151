using System;

namespace Forms.Module.Contracts.Services.TraitementFlux
{
    /// <summary>
    /// Classe qui permet de stocké les informations des pièces jointes
    /// </summary>
    [Serializable]
    public class PiecesJointes
    {
        /// <summary>
        /// contient le nom d'un document joint au mail (si il est joint certainement que le document serra intérrogeable en même temps que le mail)
        /// </summary>
        public string Nom { get; set; }

        /// <summary>
        /// données en binaire du document 
        /// </summary>
        public byte[] Donnees { get; set; }
    }
}
