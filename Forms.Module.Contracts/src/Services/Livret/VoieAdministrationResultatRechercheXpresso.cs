/*
 * Serializable id and label of one administration route, as listed in
 * ProduitResultatRechercheXpresso.VoieAdministration.
 */
using System;
using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Livret
{
    [Serializable]
    [DataContract]
    public class VoieAdministrationResultatRechercheXpresso
    {
        public int Id { get; set; }

        public string Libelle { get; set; }
    }
}
