#region Usings

using System;

#endregion

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Regroupe les codes d'unités
    /// </summary>    
    [Serializable]
    public sealed class UniteCode
    {
        #region Constants

        /// <summary>
        /// "année"
        /// </summary>
        public const string Annee = "année";

        /// <summary>
        /// "cm"
        /// </summary>
        public const string Cm = "cm";

        /// <summary>
        /// "h"
        /// </summary>
        public const string Heure = "h";

        /// <summary>
        /// "j"
        /// </summary>
        public const string Jour = "j";

        /// <summary>
        /// "kg"
        /// </summary>
        public const string Kg = "kg";

        /// <summary>
        /// "L"
        /// </summary>
        public const string L = "L";

        /// <summary>
        /// "m²"
        /// </summary>
        public const string MetreCarre = "m²";

        /// <summary>
        /// "mg"
        /// </summary>
        public const string Mg = "mg";

        /// <summary>
        /// "min"
        /// </summary>
        public const string Minute = "min";

        /// <summary>
        /// "mL"
        /// </summary>
        public const string Ml = "mL";

        /// <summary>
        /// "mois"
        /// </summary>
        public const string Mois = "mois";

        /// <summary>
        /// "semaine"
        /// </summary>
        public const string Semaine = "semaine";
        #endregion
    }
}
