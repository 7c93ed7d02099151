using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    ///   <para>
    /// Contient les données de la maladie orpheline
    ///   </para>
    /// </summary>
    [Serializable]
   public class MaladieOrphanet
    {
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété ID.
        ///   </para>
        /// </summary>
        public string ID { get; set; } 


        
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
        /// Obtient ou définit la valeur de la propriété Titre.
        ///   </para>
        /// </summary>
        public string Titre { get; set; }
    }

    /// <summary>
    /// Unlike MaladieOrphanet, whose ID is a string, this ID is an int and is 0 when unset.
    /// </summary>
    [Serializable]
    public class MaladieOrphanetComplementaire
    {
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété ID.
        ///   </para>
        /// </summary>
       public int ID { get; set; } 


        
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété Titre.
        ///   </para>
        /// </summary>
        public string Titre { get; set; } 


        
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété TitrePrincipal.
        ///   </para>
        /// </summary>
        public string TitrePrincipal { get; set; }
    }
}
