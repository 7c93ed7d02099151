#region Usings

using System;

#endregion

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// DTO de la classe Unite, utilisé pour référencer les unités de mesures
    /// </summary>
    [Serializable]
    public sealed class Unite
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit la valeur du code de l'unité
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Obtient ou définit le libellé de la valeur
        /// </summary>
        public string Libelle { get; set; }
        #endregion
    }
}
