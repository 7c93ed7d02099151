#region Usings

using System;

#endregion

namespace Forms.Module.Contracts.Services.Imagerie
{
    /// <summary>
    /// DTO des Techniques
    /// </summary>
    [Serializable]
    public class Technique
    {
        #region Propriétés

        /// <summary>
        /// Obtient ou définit la valeur de la propriété tecid
        /// </summary>
        public int tecid { get; set; }
        /// <summary>
        /// Obtient ou définit la valeur de la propriété teclibelle
        /// </summary>
        public string teclibelle { get; set; }
        /// <summary>
        /// Obtient ou définit la valeur de la propriété tecLibelleDetaille
        /// </summary>
        public string tecLibelleDetaille { get; set; }
        /// <summary>
        /// Obtient ou définit la valeur de la propriété tecSuppr
        /// </summary>
        public bool? tecSuppr { get; set; }
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété tecRecommandation
        /// </summary>
        public short? tecRecommandation { get; set; }
        /// <summary>
        /// Obtient ou définit la valeur de la propriété tecVisible
        /// </summary>
        public bool? tecVisible { get; set; }
        /// <summary>
        /// Obtient ou définit la valeur de la propriété tecModelebondemande
        /// </summary>
        public string tecModelebondemande { get; set; }

        #endregion
    }
}
