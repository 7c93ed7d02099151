using System;

namespace Forms.Module.Contracts.Services.Acte
{
    /// <summary>
    /// Supply billed under LPP, with unit prices including tax.
    /// </summary>
    [Serializable]
    public class LppDto : ActeDto
    {
        public string codeCommercial { get; set; }

        public string codeLpp { get; set; }

        public string denomination { get; set; }

        public string medecinPrestataireCode { get; set; }

        public int? medecinPrestataireId { get; set; }

        /// <summary>
        /// Purchase price is optional, but the invoiced price is always present, defaulting to 0.
        /// </summary>
        public decimal? montantUnitaireAchatTtc { get; set; }

        public decimal montantUnitaireFactureTtc { get; set; }

        public int quantite { get; set; }

        public string ufPrestataire { get; set; }
    }
}
