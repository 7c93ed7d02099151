using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Holds the group label and units, together with its codes in the two coding schemes.
    /// </summary>
    [Serializable]
    public class AnalyseBiologieGroupe
    {
        #region Propriétés

        /// <summary>
        /// Libellé du groupe d'analyses
        /// </summary>
        public string GroupeLibelle { get; set; }

        /// <summary>
        /// Code Libellé du groupe d'analyses
        /// </summary>
        public string CodeLibelle { get; set; }

        /// <summary>
        /// Code Unité du groupe d'analyses
        /// </summary>
        public string CodeUnite { get; set; }

        /// <summary>
        /// Code du groupe d'analyses dans la Norme SGL (équivalence avec une structure en arbre de type Norme SGL)
        /// </summary>
        public string CodeListeSGL { get; set; }

        /// <summary>
        /// Code du groupe d'analyses dans la Norme LOINC (version professionnelle) (équivalence avec une structure
        /// en arbre de type Norme LOINC)
        /// </summary>
        public string CodeListeLOINC { get; set; }
        #endregion
    }
}
