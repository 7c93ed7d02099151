using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    ///   <para>
    /// Contient les données de la maladie orpheline complémentaire
    ///   </para>
    /// </summary>
    [Serializable]
    public class CorrespondanceCim10Pathos
    {
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété CodeCim10.
        ///             Code de l'élement CORRESPONDANCE_CIM10_PATHOS.CODE_CIM10
        ///   </para>
        /// </summary>
        public string CodeCim10 {  get; set; } 


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété LibelleCim10.
        ///             Libellé de l'élement CORRESPONDANCE_CIM10_PATHOS.CODE_CIM10
        ///   </para>
        /// </summary>
        public string LibelleCim10  { get; set; } 
        

        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété CodePathos.
        ///             Code de l'élément CORRESPONDANCE_CIM10_PATHOS.CODE_PATHOS
        ///   </para>
        /// </summary>
        public int?  CodePathos { get; set; } 


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété LibelleCourtPathos.
        ///             Libelle court de l'élément CORRESPONDANCE_CIM10_PATHOS.CODE_PATHOS
        ///   </para>
        /// </summary>
        public string LibelleCourtPathos  { get; set; }


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété LibellePathos.
        ///             Libellé de l'élément CORRESPONDANCE_CIM10_PATHOS.CODE_PATHOS
        ///   </para>
        /// </summary>
        public string LibellePathos { get; set; }



        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété InfoBullePathos.
        ///             Information bulle de l'élément CORRESPONDANCE_CIM10_PATHOS.CODE_PATHOS
        ///   </para>
        /// </summary>
        public string InfoBullePathos { get; set; }

        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété ProfilsPathos.
        ///             Liste des profils associés à l'élémentCORRESPONDANCE_CIM10_PATHOS.CODE_PATHOS
        ///   </para>
        /// </summary>
        public string ProfilsPathos { get; set; }
    }


}
