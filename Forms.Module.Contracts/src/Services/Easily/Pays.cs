/*
 * Serializable country record: ISO two- and three-letter codes, LibelleCOG and LibelleEntier
 * labels, and an AncienNom string.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
    public sealed class Pays
    {
        public String LibelleCOG { get; set; }
        public String LibelleEntier { get; set; }
        public String CodeIso2 { get; set; }
        public String CodeIso3 { get; set; }
        public String AncienNom { get; set; }
    }
}
