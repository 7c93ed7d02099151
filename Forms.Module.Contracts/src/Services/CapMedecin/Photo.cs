/*
 * Serializable photo description keyed by PhotoId and PatientId, with title, date, site, comments,
 * Hauteur, Largeur, UploaderId and DroitsExploitation. It holds no image bytes.
 */
using System;

namespace Forms.Module.Contracts.Services.CapMedecin
{
    [Serializable]
    public class Photo
    {
        public int PhotoId { get; set; }

        public string Titre { get; set; }

        public DateTime DateEnregistrement { get; set; }

        public int PatientId { get; set; }

        public string SiteCode { get; set; }

        public string Commentaires { get; set; }

        public int Hauteur { get; set; }

        public int Largeur { get; set; }

        public int UploaderId { get; set; }

        public int DroitsExploitation { get; set; }
    }
}
