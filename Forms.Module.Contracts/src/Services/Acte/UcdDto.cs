/*
 * Serializable ActeDto subtype carrying codes, a denomination, decimal amounts, a lot number and
 * tauxTva.
 */
using System;

namespace Forms.Module.Contracts.Services.Acte
{
    [Serializable]
    public class UcdDto : ActeDto
    {
        public string codeCommercial { get; set; }

        public string codeUcd { get; set; }

        public string denomination { get; set; }

        /// <summary>
        /// The margin and reconstitution amounts, like tauxTva, are decimal?, so null stays
        /// distinct from zero; the unit amounts and quantiteFractionnee always hold a decimal.
        /// </summary>
        public decimal? montantMargeRetrocession { get; set; }
        public decimal? montantReconstitution { get; set; }
        public decimal montantUnitaireAchatTtc { get; set; }
        public decimal montantUnitaireFactureTtc { get; set; }
        public string natureDate { get; set; }
        public string naturePrestation { get; set; }
        public string numLot { get; set; }
        public decimal quantiteFractionnee { get; set; }
        /// <summary>
        /// retrocession is bool?, so it can be true, false or null.
        /// </summary>
        public bool? retrocession { get; set; }
        public decimal? tauxTva { get; set; }
    }
}
