#region Usings

using System;

#endregion

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Sealed, so it cannot be subclassed. SiteCode links it to a grouping by code, not by numeric
    /// id.
    /// </summary>
    [Serializable]
    public sealed class CentreResponsabilite
    {
        #region Properties

        /// <summary>
        /// Code du centre de responsabilité
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Confidentialité du centre de responsabilité
        /// </summary>
        public bool Confidentialite { get; set; }

        /// <summary>
        /// Libelle court du centre de responsabilité
        /// </summary>
        public string LibelleCourt { get; set; }

        /// <summary>
        /// Libelle long du centre de responsabilité
        /// </summary>
        public string LibelleLong { get; set; }

        /// <summary>
        /// Identifiant du groupement de rattachement
        /// </summary>
        public string SiteCode { get; set; }
        /// <summary>
        /// Indique si le CDR est identifié comme favori
        /// </summary>
        public bool Favori { get; set; }

        #endregion
    }
}
