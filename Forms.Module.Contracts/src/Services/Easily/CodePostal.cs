using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    ///   <para>
    /// Contient les données des codes postaux
    ///   </para>
    /// </summary>
    [Serializable]
    public class CodePostal
    {
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété CodeIso2Pays.
        ///   </para>
        /// </summary>
        public string CodeIso2Pays { get; set; }


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété CodeCommune.
        ///   </para>
        /// </summary>
        public string CodeCommune { get; set; }


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété CP.
        ///   </para>
        /// </summary>
        public string CP { get; set; }
    }
}
