#region Usings

using System;
using System.Collections.Generic;

#endregion

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// DTO des plats
    /// </summary>
    [Serializable]
    public class Plat
    {
        #region Propriétés

        /// <summary>
        /// Liste des codes des aliments généraux du plat
        /// </summary>
        public List<string> CodeAlimentsGeneraux { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété Code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété DateExpiration.
        /// </summary>
        public DateTime? DateExpiration { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété EstSupprime.
        /// </summary>
        public bool EstSupprime { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété Libelle.
        /// </summary>
        public string Libelle { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété Ordre.
        /// </summary>
        public byte Ordre { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété Photo.
        /// </summary>
        public string Photo { get; set; }
        #endregion
    }
}
