using System;

namespace Forms.Module.Contracts.Services.TraitementFlux
{
    /// <summary>
    /// Classe mère pour les différents paramétrages spécifique aux types de flux
    /// </summary>
    [Serializable]
    public class ParametrageFlux
    {
        /// <summary>
        /// Nom du flux en mode FTP présent sur la configuration
        /// </summary>
        public string nomFlux { get; set; }
    }
}
