/*
 * Serializable Tiers record: names and registry numbers as strings, a Metier, a Specialite and a
 * TitreTiers, and lists of e-mail links, phone links, patient links and TiersCoordonnees entries.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class Tiers
    {
        public List<CentreResponsabilite> CentreResponsabiliteFavoris { get; set; }
        public string Commentaire { get; set; }
        public DateTime? DateCreation { get; set; }
        public DateTime? DateModification { get; set; }
        public string EmailMsSante { get; set; }
        /// <summary>
        /// Holds association objects with their own ID and EstSupprime flag rather than bare Email
        /// values; Telephones follows the same pattern.
        /// </summary>
        public List<AssociationTiersCoordonneesEmail> Emails { get; set; }
        public bool EstEnActivite { get; set; }
        public bool EstSupprime { get; set; }
        public int ID { get; set; }
        public Intervenant Intervenant { get; set; }
        public Metier Metier { get; set; }
        public string Nom { get; set; }
        public string NumeroADELI { get; set; }
        public string NumeroFINESS { get; set; }
        public string NumeroRPPS { get; set; }
        public List<PatientTiersCoordonnees> Patients { get; set; }
        public string Prenom { get; set; }
        public string Prenom2 { get; set; }
        public string Profession { get; set; }
        public string RaisonSociale { get; set; }
        public Specialite Specialite { get; set; }
        public List<AssociationTiersCoordonneesTelephone> Telephones { get; set; }
        public List<TiersCoordonnees> TiersCoordonnees { get; set; }
        public List<TiersCoordonnees> TiersCoordonneesStructure { get; set; }
        /// <summary>
        /// A separate reference; nothing here requires it to appear in TiersCoordonnees or
        /// TiersCoordonneesStructure.
        /// </summary>
        public TiersCoordonnees TiersCoordonneParDefaut { get; set; }
        public TitreTiers Titre { get; set; }
        /// <summary>
        /// A plain int rather than an enum, so no range is enforced here.
        /// </summary>
        public int Type { get; set; }
    }
}
