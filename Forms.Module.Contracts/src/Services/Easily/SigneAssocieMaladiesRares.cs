using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    ///   <para>
    /// Contient les données des signes particuliers associés à la maladies rares
    ///   </para>
    /// </summary>
    [Serializable]
   public class SigneAssocieMaladiesRares
    {
        /// <summary>
        ///   <para>
        /// Optient ou définit la valeur de la propriété Code.
        ///   </para>
        /// </summary>
        public string Code { get; set; } 


        
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété Libelle.
        ///   </para>
        /// </summary>
        public string Libelle { get; set; }
    }
}
