#region Usings

using System;
using System.Collections.Generic;

#endregion

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// DTO des Aliments generaux
    /// </summary>
    [Serializable]
    public class AlimentGeneral
    {
        #region Propriétés

        /// <summary>
        /// Obtient ou définit la valeur de la propriété Code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété EstSupprime.
        /// </summary>
        public bool EstSupprime { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété Libelle.
        /// </summary>
        public string Libelle { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété Plat.
        /// </summary>
        public List<string> CodePlats { get; set; }

        /// <summary>
        /// Est une exclusion de la sécurité alimentaire
        /// </summary>
        public bool EstExclusionSecuriteAlimentaire { get; set; }

        #endregion
    }
}
