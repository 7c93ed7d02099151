using System;

namespace Forms.Module.Contracts.Services.VSM
{
    /// <summary>Contrat de données pour un antécédents favoris du centre de responsabilité</summary>
    [Serializable]
    public class AntecedentFavoriCr
    {
        /// <summary>Identifiant de l'antécédent</summary>
        public int? AntecedentId { get; set; }

        /// <summary>Identifiant de l'allergie</summary>
        public int? AllergieId { get; set; }

        /// <summary>Code du centre de responsabilité</summary>
        public string Crcode { get; set; }

        /// <summary>Allergie associée</summary>
        public Allergie AtcdAllergie { get; set; }

        /// <summary>Antécédent associé</summary>
        public Antecedent AtcdANTECEDENT { get; set; }
    }
}
