using System;
using System.Collections.Generic;
using easily.Noyau.Data.coeur;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// DTO  des groupements
    /// </summary>  
    [Serializable]
    public class Groupement
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit la valeur de la propriété AreEtablissementsLoaded.
        /// </summary>
        public bool AreEtablissementsLoaded { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété GroupementJuridique.
        /// </summary>
        public virtual GroupementJuridique GroupementJuridique { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété GroupementJuridiqueID.
        /// </summary>
        public int GroupementJuridiqueID { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété UnitesFonctionnelles.
        /// </summary>
        public virtual ICollection<UniteFonctionnelle> UnitesFonctionnelles { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété Etablissements.
        /// </summary>
        public virtual ICollection<Etablissement> Etablissements { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété SiteID.
        /// </summary>
        public Nullable<int> SiteID { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété EstActif.
        /// </summary>
        public bool EstActif { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété Commune.
        /// </summary>
        public string Commune { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété Ville.
        /// </summary>
        public string Ville { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété CodePostal.
        /// </summary>
        public string CodePostal { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété AdresseLigne2.
        /// </summary>
        public string AdresseLigne2 { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété AdresseLigne1.
        /// </summary>
        public string AdresseLigne1 { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété SiteCode.
        /// </summary>
        public string SiteCode { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété LibelleLong.
        /// </summary>
        public string LibelleLong { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété LibelleCourt.
        /// </summary>
        public string LibelleCourt { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété Code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété AreUnitesFonctionnellesLoaded.
        /// </summary>
        public bool AreUnitesFonctionnellesLoaded { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété AreGroupementJuridiqueLoaded.
        /// </summary>
        public bool AreGroupementJuridiqueLoaded { get; set; }
        #endregion
    }
}
