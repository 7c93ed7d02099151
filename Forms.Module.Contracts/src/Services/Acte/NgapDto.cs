using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Acte
{
    /// <summary>
    /// NGAP act priced from a key letter and a coefficient.
    /// </summary>
    [Serializable]
    public class NgapDto : ActeDto
    {
        public decimal coefficient { get; set; }

        public bool? execDimJf { get; set; }

        public string execNuit { get; set; }

        public string lettreCle { get; set; }

        public string medecinPrestataireCode { get; set; }

        public int? medecinPrestataireId { get; set; }

        public List<string> NABMs { get; set; }

        public int quantite { get; set; }

        public string reference { get; set; }

        public string ufPrestataire { get; set; }
    }
}
