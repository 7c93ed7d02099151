/*
 * Serializable record for a transfer establishment, holding its identifier, code, name and address
 * parts.
 */
using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// DTO des Etablissements de Transfert
    /// </summary>
    [Serializable]
    public class EtablissementTransfert
    {
        public int ID { get; set; }

        public string CodeFiness { get; set; }

        public string LibelleEtablissement { get; set; }

        public string AdresseComplete { get; set; }

        /// <summary>
        /// This is a nullable short, so the category may be absent.
        /// </summary>
        public short? Categorie { get; set; }

        public string CodePostal { get; set; }

        public string Ville { get; set; }
    }
}
