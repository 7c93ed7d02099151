using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    ///   <para>
    /// Conient les données des gènes associés aux maladies rares
    ///   </para>
    /// </summary>
    [Serializable]
   public class Gene
    {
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
        /// Obtient ou définit la valeur de la propriété NomGene.
        ///   </para>
        /// </summary>
        public string NomGene { get; set; }



        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété Terme.
        ///   </para>
        /// </summary>
        public string Terme { get; set; }
    }
}
