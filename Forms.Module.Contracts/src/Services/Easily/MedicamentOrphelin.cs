using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    ///   <para>
    /// Contient les données du médicament orphelin
    ///   </para>
    /// </summary>
    [Serializable]
   public class MedicamentOrphelin
    {
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété CodeATC.
        ///   </para>
        /// </summary>
        public string CodeATC { get; set; }


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété Nom.
        ///   </para>
        /// </summary>
        public string Nom { get; set; }


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété NomCommun.
        ///   </para>
        /// </summary>
        public string NomCommun { get; set; }


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété NumeroProduit.
        ///   </para>
        /// </summary>
        public string NumeroProduit { get; set; }



        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété SubstanceActive.
        ///   </para>
        /// </summary>
        public string SubstanceActive { get; set; }
    }

   
}
