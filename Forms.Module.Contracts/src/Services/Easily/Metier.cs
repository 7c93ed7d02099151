/*
 * Serializable Metier record with a numeric ID, three code strings, a Libelle, and Famille and
 * SousFamille strings; Tiers.Metier holds one.
 */
using System;
namespace Forms.Module.Contracts.Services.Easily
{
    [Serializable]
    public class Metier
    {
        public string Code { get; set; }
        public string CodeMetier { get; set; }
        public string CodeROM { get; set; }
        public string Famille { get; set; }
        public int ID { get; set; }
        public string Libelle { get; set; }
        public string SousFamille { get; set; }
    }
}
