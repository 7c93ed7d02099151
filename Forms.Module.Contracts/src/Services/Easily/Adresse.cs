/*
 * Serializable address record with Libelle1 and Libelle2 text, Cp and Ville strings, a country
 * given by both an optional PaysId and PaysCodeIso2, a TypeAdresse, and Actif, Administratif and
 * Principal flags.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
    public sealed class Adresse
    {
        public Boolean Actif { get; set; }
        public Boolean Administratif { get; set; }
        public string Commentaire { get; set; }
        public string Cp { get; set; }
        public Int32 Id { get; set; }
        public string Libelle1 { get; set; }
        public string Libelle2 { get; set; }
        /// <summary>
        /// Nullable, so a record can carry PaysCodeIso2 with no PaysId; nothing here keeps the two
        /// in step.
        /// </summary>
        public Int32? PaysId { get; set; }
        public string PaysCodeIso2 { get; set; }
        public Boolean Principal { get; set; }
        public TypeAdresse TypeAdresse { get; set; }
        public string Ville { get; set; }
    }
}
