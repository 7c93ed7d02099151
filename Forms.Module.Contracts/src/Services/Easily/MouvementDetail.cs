/*
 * Serializable detail line of a Mouvement: TypeDetailMouvement names the kind, Valeur holds the
 * text, and the virtual property can be overridden by subclasses.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
    public class MouvementDetail
    {
        public int ID { get; set; }
        public string SiteCode { get; set; }
        public virtual MouvementDetailType TypeDetailMouvement { get; set; }
        public string Valeur { get; set; }
    }
}
