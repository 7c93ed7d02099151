using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Classe commune contenant les parametres de recuperation des venues par provider
    /// </summary>
    [Serializable]
    public sealed class VenueLoadSettings
    {
#region Public properties

        /// <summary>
        /// Exclure les Venues des séjours décédés
        /// </summary>
        public bool ExclurePatientsDecedés { get; set; }

        /// <summary>
        /// Exclure les séjours en préadmission
        /// </summary>
        public bool ExclurePreadmission { get; set; }

        /// <summary>
        /// Inclure le dernier séjour
        /// </summary>
        public bool InclureDernierSejour { get; set; }

        /// <summary>
        /// Inclure le patient dans la recherche de Venue
        /// </summary>
        public bool InclurePatient { get; set; }

        /// <summary>
        /// Inclure les séjours dans la recherche de venue
        /// </summary>
        public bool InclureSejours { get; set; }

        /// <summary>
        /// Is supprimé
        /// </summary>
        public bool InclureSupprimee { get; set; }

        /// <summary>
        /// No summary is given. Like the other flags, it defaults to false when not set.
        /// </summary>
        public bool InclureVenueProvisoires { get; set; }

        /// <summary>
        /// Offset of date sortie if no date
        /// </summary>
        public int? OffsetDateSortie { get; set; }

        /// <summary>
        /// Limiter seulement aux Venues ouvertes
        /// </summary>
        public bool Ouvertes { get; set; }

        /// <summary>
        /// Limiter aux Venues ouvertes
        /// </summary>
        public bool OuvertesUniquement { get; set; }

#endregion End of public properties
    }
}
