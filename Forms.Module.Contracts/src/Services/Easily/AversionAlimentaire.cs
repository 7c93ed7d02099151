#region Usings

using System;
using System.Collections.Generic;

#endregion

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// DTO des aversions alimentaires
    /// </summary>
    [Serializable]
    public class AversionAlimentaire
    {
        #region Propriétés

        /// <summary>
        /// IntervenantId
        /// </summary>
        public int IntervenantId { get; set; }

        /// <summary>
        /// ApplicationCode
        /// </summary>
        public int ApplicationCode { get; set; }

        /// <summary>
        /// Aversions Alimentaires de l'aversion alimentaire
        /// </summary>
        public List<AversionAlimentaireDetails> AversionsAlimentairesDetails { get; set; }

        /// <summary>
        /// Date de derniere MAJ
        /// </summary>
        public DateTime? DateDerniereMAJ { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// IntervenantDerniereMAJ
        /// </summary>
        public string IntervenantDerniereMAJ { get; set; }

        /// <summary>
        /// Patient de l'aversion alimentaire
        /// </summary>
        public Patient Patient { get; set; }

        /// <summary>
        /// PatientID
        /// </summary>
        public int PatientID { get; set; }
        #endregion
    }

    /// <summary>
    /// DTO des aversions alimentaires details
    /// </summary>
    [Serializable]
    public class AversionAlimentaireDetails
    {
        #region Propriétés

        /// <summary>
        /// Aliment general de l'aversion alimentaire details
        /// </summary>
        public AlimentGeneral AlimentGeneral { get; set; }

        /// <summary>
        /// AlimentGeneral
        /// </summary>
        public string AlimentGeneralCode { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Plat de l'aversion alimentaire details
        /// </summary>
        public Plat Plat { get; set; }

        /// <summary>
        /// Plat
        /// </summary>
        public string PlatCode { get; set; }
        #endregion
    }
}
