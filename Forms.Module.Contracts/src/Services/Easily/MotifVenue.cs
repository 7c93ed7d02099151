/*
 * Serializable MotifVenue entry with text, a CodeCim, an authoring IdIntervenant, a creating
 * CrCode, an Important flag and a free Periode string; Patient.MotifsVenue holds an array of
 * these.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
    public sealed class MotifVenue
    {
        /// <summary>
        /// Nullable, unlike Id.
        /// </summary>
        public Int32? AncienId { get; set; }
        public String CodeCim { get; set; }
        public String Commentaire { get; set; }
        public String CrCodeCreation { get; set; }
        public DateTime DateModification { get; set; }
        public Int32 Id { get; set; }
        public Int32 IdIntervenant { get; set; }
        public Boolean Important { get; set; }
        public String Periode { get; set; }
    }
}
