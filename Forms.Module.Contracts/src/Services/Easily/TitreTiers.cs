/*
 * Serializable title entry with an ID and short and long labels, used as Tiers.Titre.
 */
using System;
namespace Forms.Module.Contracts.Services.Easily
{
    [Serializable]
    public class TitreTiers
    {
        public int ID { get; set; }
        public string Libelle { get; set; }
        public string LibelleLong { get; set; }
    }
}
