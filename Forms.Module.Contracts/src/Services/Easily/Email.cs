/*
 * Serializable e-mail contact: Adresse text, a CategorieMoyenContact, a comment, an Id, and the
 * same Actif, Administratif and Principal flags found on Adresse and Telephone.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
    public sealed class Email
    {
        public Boolean Actif { get; set; }
        public Boolean Administratif { get; set; }
        public String Adresse { get; set; }
        public CategorieMoyenContact Categorie { get; set; }
        public String Commentaire { get; set; }
        public Int32 Id { get; set; }
        public Boolean Principal { get; set; }
    }
}
