/*
 * Serializable profile entry: Code, Libelle, LibelleLong and Description, plus EstActif and
 * EstProfilAdministration flags, with no behaviour.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
    public class Profil
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public bool EstActif { get; set; }
        public bool EstProfilAdministration { get; set; }
        public string Libelle { get; set; }
        public string LibelleLong { get; set; }
    }
}
