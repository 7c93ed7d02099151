/*
 * Serializable description of one Uf, holding data only with no behavior: codes and labels, the
 * responsible person's name and Rpps, site, telephone, activity label and an EstActif flag.
 */
using System;

// ReSharper disable once CheckNamespace

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Uf dans easily
    /// </summary>
    [Serializable]
    public sealed class Uf
    {
        public string Code { get; set; }
        public string Libelle { get; set; }
        public string LibelleCourt { get; set; }
        public string ResponsableNom { get; set; }
        public string ResponsableRpps { get; set; }
        public string SiteCode { get; set; }
        public string Telephone { get; set; }
        public string LibelleActivite { get; set; }
        public bool EstActif { get; set; }

    }
}
