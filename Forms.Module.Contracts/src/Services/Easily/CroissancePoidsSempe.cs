using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    ///   <para>
    /// Contient les courbes de croissance du poids.
    ///   </para>
    /// </summary>
    [Serializable]
    public class CroissancePoidsSempe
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
        /// Obtient ou définit la valeur de la propriété ValeursP0.
        ///   </para>
        /// </summary>
        public decimal ValeurP0 { get; set; }


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété ValeursP1.
        ///   </para>
        /// </summary>
        public decimal ValeurP1 { get; set; }


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété ValeursP2.
        ///   </para>
        /// </summary>
        public decimal ValeurP2 { get; set; }


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété ValeursP3.
        ///   </para>
        /// </summary>
        public decimal ValeurP3 { get; set; }


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété ValeursP4.
        ///   </para>
        /// </summary>
        public decimal ValeurP4 { get; set; }


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété ValeursP5.
        ///   </para>
        /// </summary>
        public decimal ValeurP5 { get; set; }


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété ValeursP6.
        ///   </para>
        /// </summary>
        public decimal ValeurP6 { get; set; }


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété ValeursP7.
        ///   </para>
        /// </summary>
        public decimal ValeurP7 { get; set; }


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété ValeursP8.
        ///   </para>
        /// </summary>
        public decimal ValeurP8 { get; set; }
    }
}
