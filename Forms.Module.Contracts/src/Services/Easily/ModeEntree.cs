using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// DTO des modes d'entrée
    /// </summary>
    [Serializable]
    public class ModeEntree
    {
        /// <summary>
        /// Obtient ou définit la valeur de la propriété Id, identifiant du mode d'entreee
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Obtient ou définit la valeur de la propriété Code, code du mode d'entreee
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// Obtient ou définit la valeur de la propriété Libelle, libelle du mode d'entreee
        /// </summary>
        public string Libelle { get; set; }
    }
}
