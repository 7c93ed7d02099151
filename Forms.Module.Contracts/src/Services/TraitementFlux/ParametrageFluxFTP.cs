using System;

namespace Forms.Module.Contracts.Services.TraitementFlux
{
    /// <summary>
    /// Classe qui permet de prendre les informations spécifique au FLUX pour l'authentification FTP
    /// </summary>
    [Serializable]
    public class ParametrageFluxFTP : ParametrageFlux
    {
        /// <summary>
        /// nom d'utilisateur pour le serveur
        /// </summary>
        public string userFTP { get; set; }

        /// <summary>
        /// mot de passe correspondant au serveur
        /// </summary>
        public string passwordFTP { get; set; }

        /// <summary>
        /// nom du fichier qui contient le flux en xml
        /// Peut être override par le nom du fichier généré dans le traitement
        /// </summary>
        public string nomFichier { get; set; }

        /// <summary>
        /// adresse du serveur
        /// </summary>
        public string hostFTP { get; set; }

        /// <summary>
        /// port du serveur
        /// </summary>
        public int portFTP { get; set; }

        /// <summary>
        /// active ou non le AKR sur le client
        /// </summary>
        public bool acknowledgement { get; set; }

        /// <summary>
        /// répertoire distant du serveur
        /// </summary>
        public string remoteDirectoryOrFile { get; set; }
    }
}
