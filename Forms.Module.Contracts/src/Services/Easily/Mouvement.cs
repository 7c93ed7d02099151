/*
 * Serializable Mouvement record that can nest: MouvementEnfants holds child objects of the same
 * type. It sits alongside detail and message lists, a MouvementType and a ResultatTraitement
 * outcome.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class Mouvement
    {
        public string CodeUF { get; set; }
        /// <summary>
        /// Nullable, unlike DateCreation and DateMouvement, which read DateTime.MinValue when
        /// unset.
        /// </summary>
        public DateTime? DateAnnulation { get; set; }
        public DateTime DateCreation { get; set; }
        public DateTime DateMouvement { get; set; }
        public string Erreur { get; set; }
        public string GamID { get; set; }
        public int ID { get; set; }
        public int? IntervenantID { get; set; }
        public List<MouvementDetail> MouvementDetails { get; set; }
        /// <summary>
        /// Recursive list of the same type; it stays null until assigned.
        /// </summary>
        public List<Mouvement> MouvementEnfants { get; set;}
        public List<MouvementMessage> MouvementMessage { get; set; }
        public MouvementType MouvementType { get; set; }
        public string SiteCode { get; set; }
        public ResultatTraitement TraitementInterface { get; set; }
    }
}
