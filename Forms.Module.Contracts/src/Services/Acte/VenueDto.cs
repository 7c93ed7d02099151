/*
 * Serializable venue record: dateAdmission is always set, dateSortie is nullable, plus three bool
 * flags, a long id, numero and siteCode.
 */
using System;

namespace Forms.Module.Contracts.Services.Acte
{
    [Serializable]
    public class VenueDto
    {
        public DateTime dateAdmission { get; set; }

        public DateTime? dateSortie { get; set; }

        public bool estExterne { get; set; }

        public bool estFacturable { get; set; }

        public bool estSupprimee { get; set; }

        public long id { get; set; }

        public string numero { get; set; }

        public string siteCode { get; set; }
    }
}
