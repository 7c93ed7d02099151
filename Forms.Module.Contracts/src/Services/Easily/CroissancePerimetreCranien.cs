using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    ///   <para>
    /// Contient les courbes de croissances du perimètre cranien
    ///   </para>
    /// </summary>
    [Serializable]
   public class CroissancePerimetreCranien
    {
        /// <summary>
        ///   <para>
        /// Obtient ou définit l'identifiant de l'entité.
        ///   </para>
        /// </summary>
        public int ID { get; set; } 
        

        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété Sexe.
        ///   </para>
        /// </summary>
        public byte Sexe { get; set; } 


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété Age.
        ///   </para>
        /// </summary>
        public decimal Age { get; set; } 


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété ValeursT0.
        ///   </para>
        /// </summary>
        public decimal ValeurT0 { get; set; }


        
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété ValeursT1.
        ///   </para>
        /// </summary>
        public decimal ValeurT1 { get; set; }


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété ValeursT2.
        ///   </para>
        /// </summary>
        public decimal ValeurT2 { get; set; }


        
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété ValeursT3.
        ///   </para>
        /// </summary>
        public decimal ValeurT3 { get; set; }


        
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété ValeursT4.
        ///   </para>
        /// </summary>
        public decimal ValeurT4 { get; set; }


        
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété ValeursT5.
        ///   </para>
        /// </summary>
        public decimal ValeurT5 { get; set; }

        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété ValeursT6.
        ///   </para>
        /// </summary>
        public decimal ValeurT6 { get; set; }
    }
}
