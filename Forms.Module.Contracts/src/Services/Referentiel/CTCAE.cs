using System;

namespace Forms.Module.Contracts.Services.Referentiel
{
    /// <summary>
    /// Référentiel CTCAE
    /// </summary>
    [Serializable]
    public class CTCAE
    {
        /// <summary>
        /// Code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Classification SOC
        /// </summary>
        public string ClassificationSOC { get; set; }
        
        /// <summary>
        /// Terme
        /// </summary>
        public string Terme { get; set; }

        /// <summary>
        /// Grade 1
        /// </summary>
        public string Grade1 { get; set; }
        
        /// <summary>
        /// Grade 2
        /// </summary>
        public string Grade2 { get; set; }
        
        /// <summary>
        /// Grade 3
        /// </summary>
        public string Grade3 { get; set; }
        
        /// <summary>
        /// Grade 4
        /// </summary>
        public string Grade4 { get; set; }
        
        /// <summary>
        /// Grade 5
        /// </summary>
        public string Grade5 { get; set; }
        
        /// <summary>
        /// Définition
        /// </summary>
        public string Definition { get; set; }

        /// <summary>
        /// Note
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// EstSupprimé
        /// </summary>
        public bool EstSupprime { get; set; }
    }
}
