/*
 * Serializable search result for one product. It holds an ATC class code, optional ids with their
 * labels, a prescribability flag and a list of administration routes. Under DataContractSerializer
 * a property appears only when marked [DataMember]. Binary serialization writes every backing
 * field regardless.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Livret
{
    [Serializable]
    [DataContract]
    public class ProduitResultatRechercheXpresso
    {
        public string ClasseAtcCode { get; set; }

        public int? DenominationCommuneId { get; set; }

        /// <summary>
        /// This is a plain bool, false by default, stored beside the nullable
        /// DenominationCommuneId.
        /// </summary>
        public bool EstPrescriptibleEnDenominationCommune { get; set; }

        public int? FormeGaleniqueId { get; set; }

        public int? MedicamentVirtuelFilsId { get; set; }

        public string MedicamentVirtuelFilsLibelle { get; set; }

        public int? NatureUcdUniteId { get; set; }

        public string NatureUcdUniteLibelle { get; set; }

        public int ProduitId { get; set; }

        public string ProduitLibelle { get; set; }

        public List<VoieAdministrationResultatRechercheXpresso> VoieAdministration { get; set; }
    }
}
