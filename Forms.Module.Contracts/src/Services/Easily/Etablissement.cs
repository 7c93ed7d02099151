/*
 * Serializable, non-sealed establishment record held entirely as strings plus an EstActif flag.
 * Address, e-mail and phone are flat text fields here, not Adresse, Email or Telephone objects.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
    public class Etablissement
    {
        public string AdresseLigne1 { get; set; }
        public string AdresseLigne2 { get; set; }
        public string Code { get; set; }
        public string CodeFiness { get; set; }
        public string CodePostal { get; set; }
        public string Commune { get; set; }
        public string Email { get; set; }
        public bool EstActif { get; set; }
        public string LibelleCourt { get; set; }
        /// <summary>
        /// Each label comes in a plain form and an SMS form, kept as separate fields.
        /// </summary>
        public string LibelleCourtSMS { get; set; }
        public string LibelleLong { get; set; }
        public string LibelleLongSMS { get; set; }
        public string SiteCode { get; set; }
        public string Telephone { get; set; }
        public string Ville { get; set; }
    }
}
