/*
 * Serializable lookup entry with ID, Libelle and SiteCode, used as Mouvement.MouvementType.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
    public class MouvementType
    {
        public int ID { get; set; }
        public string Libelle { get; set; }
        public string SiteCode { get; set; }
    }
}
