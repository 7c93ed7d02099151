using System;

namespace Forms.Module.Contracts.Services.RDD
{
    /// <summary>
    /// Statut sur les Nutritions (DDMPCDiet, DDMConfirmedMealdate, AversionPictogram pour le moment)
    /// </summary>
    [Serializable]
    public class RDDNutrition
    {
        #region Properties

        /// <summary>
        /// Pas de régime alimentaire patient
        /// </summary>
        public bool PcDiet { get; set; }

        /// <summary>
        /// lien Nutrition et DataMeal
        /// </summary>
        public bool LienDataMeal { get; set; }

        ///<summary>
        ///Avec le pictogramme d'aversion alimentaire
        ///</summary>
        public bool PictoAversion { get; set; }
        #endregion
    }
}
