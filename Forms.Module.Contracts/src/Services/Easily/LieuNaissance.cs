/*
 * Serializable birth place: postal code and Ville as text, with the country as a Pays object.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
    public sealed class LieuNaissance
    {
        public String CodePostal { get; set; }
        public Pays Pays { get; set; }
        public String Ville { get; set; }
    }
}
