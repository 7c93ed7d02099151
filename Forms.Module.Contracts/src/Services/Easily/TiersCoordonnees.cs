/*
 * Serializable TiersCoordonnees entry: one Adresse, an optional CentreResponsabilite, the
 * establishment code and name as strings, its own lists of e-mail, phone and patient links, and a
 * Supprime flag.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Easily
{
    [Serializable]
    public sealed class TiersCoordonnees
    {
        public Adresse Adresse { get; set; }
        public CentreResponsabilite CentreResponsabilite { get; set; }
        public string CodeEtablissement { get; set; }
        public List<AssociationTiersCoordonneesEmail> Emails { get; set; }
        public string Etablissement { get; set; }
        public int ID { get; set; }
        public List<PatientTiersCoordonnees> Patients { get; set; }
        public string SiteCode { get; set; }
        public bool Supprime { get; set; }
        public List<AssociationTiersCoordonneesTelephone> Telephones { get; set; }
    }
}
