/*
 * Serializable phone contact with raw Numero and NumeroFormate text, a CategorieMoyenContact and
 * flags. EnvoiSms is the only nullable flag, so it can stay unset while the others default to
 * false.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
    public sealed class Telephone
    {
        public Boolean Actif { get; set; }
        public Boolean Administratif { get; set; }
        public CategorieMoyenContact Categorie { get; set; }
        public string Commentaire { get; set; }
        public Boolean? EnvoiSms { get; set; }
        public Int32 Id { get; set; }
        public String Numero { get; set; }
        public String NumeroFormate { get; set; }
        public Boolean Principal { get; set; }
        public Boolean SmsAdministratif { get; set; }
    }

}
