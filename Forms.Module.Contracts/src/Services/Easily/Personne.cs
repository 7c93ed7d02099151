/*
 * Serializable Personne record held in Patient.Personnes, with its own Adresse, Email and
 * Telephone arrays, names, a LienParente string, and flags such as Actif, VisiteAutorisee and
 * EnfantARemettre.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
    public sealed class Personne
    {
        public Boolean Actif { get; set; }
        public Adresse[] Adresses { get; set; }
        public String Alias { get; set; }
        public String Commentaire { get; set; }
        public Email[] Emails { get; set; }
        public Boolean EnfantARemettre { get; set; }
        public Int32 Id { get; set; }
        public String LienParente { get; set; }
        public String Nom { get; set; }
        public String NomNaissance { get; set; }
        public String Prenom { get; set; }
        public Telephone[] Telephones { get; set; }
        public Boolean VisiteAutorisee { get; set; }
        /// <summary>
        /// Responsable is a plain flag; NumeroResponsable and StatutJuridiqueResponsable are
        /// strings set independently of it.
        /// </summary>
        public Boolean Responsable { get; set; }
        public String NumeroResponsable { get; set; }
        public String StatutJuridiqueResponsable { get; set; }
    }

}
