using System;

namespace Forms.Module.Contracts.Services.TraitementFlux
{
    /// <summary>
    /// Classe prennant les paramètres nécessaire pour le flux DossierFTP
    /// </summary>
    [Serializable]
    public class ParametrageFluxDossier : ParametrageFlux
    {
        /// <summary>
        /// Nom du fichier à envoyer
        /// </summary>
        public string nomFichier { get; set; }

        /// <summary>
        /// Chemin du dossier à envoyer
        /// </summary>
        public string cheminDossier { get; set; }

        /// <summary>
        /// Si le fichier est envoyé sans l'extension informe le serveur que le fichier est bien envoyé
        /// </summary>
        public bool fichierOk { get; set; }

        /// <summary>
        /// Si le fichier est envoyé avec l'extension .OK informe le serveur que le fichier est bien envoyé
        /// </summary>
        public bool fichierOkSansExtension { get; set; }
        
    }
}
