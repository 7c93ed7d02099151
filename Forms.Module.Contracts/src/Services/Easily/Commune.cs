using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    ///   <para>
    /// Contient les données des communes
    ///   </para>
    /// </summary>
    [Serializable]
    public class Commune
    {
        
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété CodeIso2Pays.
        ///   </para>
        /// </summary>
        public string CodeIso2Pays { get; set; } 


        
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété Code.
        ///   </para>
        /// </summary>
        public string Code { get; set; } 


        
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété Libelle.
        ///   </para>
        /// </summary>
        public string Libelle { get; set; } 


        
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété LibelleSansAccent.
        ///   </para>
        /// </summary>
        public string LibelleSansAccent { get; set; } 


        
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété LibelleMajuscule.
        ///   </para>
        /// </summary>
        public string LibelleMajuscule { get; set; }


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété Niveau1DivisionAdministrative.
        ///   </para>
        /// </summary>
        public string Niveau1DivisionAdministrative { get; set; } 


        
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété Niveau2DivisionAdministrative.
        ///   </para>
        /// </summary>
        public string Niveau2DivisionAdministrative { get; set; } 


        
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété Niveau3DivisionAdministrative.
        ///   </para>
        /// </summary>
        public string Niveau3DivisionAdministrative { get; set; } 


        
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété Niveau4DivisionAdministrative.
        ///   </para>
        /// </summary>
        public string Niveau4DivisionAdministrative { get; set; } 


        
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété IdInterne.
        ///   </para>
        /// </summary>
        public long? IdInterne { get; set; } 


        
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété CodePostaux.
        ///   </para>
        /// </summary>
        public ICollection<CodePostal> CodePostaux { get; set; }
    }
}
