using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Contient le résultat de la génération d'un document
    /// </summary>
    [Serializable]
    public class FichierGenere
    {
        /// <summary>
        /// Contenu du document généré
        /// </summary>
        public byte[] Document { get; set; }

        /// <summary>
        /// Identifiant du document Métadone ou null si la liaison n'a pas été faite 
        /// </summary>
        public Guid? IdDocumentBelvotix { get; set; }
    }
}
