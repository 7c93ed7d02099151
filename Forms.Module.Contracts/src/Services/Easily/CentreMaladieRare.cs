using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    ///   <para>
    /// Contient les données des centres de compétence associés aux maladies rares
    ///   </para>
    /// </summary>
    [Serializable]
   public class CentreMaladieRare
    {
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété Code.
        ///   </para>
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété CodeCentre.
        ///   </para>
        /// </summary>
        public string CodeCentre { get; set; } 
        

        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété NomCentre.
        ///   </para>
        /// </summary>
        public string NomCentre { get; set; } 
        

        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété NomMedecinResponsable.
        ///   </para>
        /// </summary>
        public string NomMedecinResponsable { get; set; }


        
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété RaisonSociale.
        ///   </para>
        /// </summary>
        public string RaisonSociale { get; set; } 


        
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété Type.
        ///   </para>
        /// </summary>
        public string Type { get; set; } 


        
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété CodeHopital.
        ///   </para>
        /// </summary>
        public string CodeHopital { get; set; }
    }

   
}
