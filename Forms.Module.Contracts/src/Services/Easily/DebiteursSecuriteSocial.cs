#region Usings

using System;
using System.Collections.Generic;

#endregion

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Payer record with its coverage window, its coverage amount and currency, and its contact
    /// collections.
    /// </summary>
    [Serializable]
    public class DebiteursSecuriteSocial
    {
        #region Propriétés

        /// <summary>
        /// Obtient ou définit la valeur de la propriété DevisePriseEnCharge.
        /// </summary>
        public string DevisePriseEnCharge { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété ValeurPriseEnCharge.
        /// </summary>
        public decimal? ValeurPriseEnCharge { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété NaturePriseEnCharge.
        /// </summary>
        public string NaturePriseEnCharge { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété NatureAssurance.
        /// </summary>
        public string NatureAssurance { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété QualiteBeneficiaire.
        /// </summary>
        public string QualiteBeneficiaire { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété NaturePieceJustificative.
        /// </summary>
        public string NaturePieceJustificative { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété EstTiersPayant.
        /// </summary>
        public bool EstTiersPayant { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété DateFinDroits.
        /// </summary>
        public DateTime? DateFinDroits { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété DateDebutDroits.
        /// </summary>
        public DateTime? DateDebutDroits { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété Prenom.
        /// </summary>
        public string Prenom { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété Nom.
        /// </summary>
        public string Nom { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété NumeroOrganisme.
        /// </summary>
        public string NumeroOrganisme { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété NumeroAdherent.
        /// </summary>
        public string NumeroAdherent { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété Rang.
        /// </summary>
        public string Rang { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la propriété ADRESSES.
        /// </summary>
        public virtual ICollection<Adresse> Adresses
        {
            // The collections are never initialised here, so they are null on a new instance until
            // assigned.
            get { return _adresses; }
            set { _adresses = value; }
        }

        /// <summary>
        /// The backing field is what the binary formatter serializes for Adresses.
        /// </summary>
        private ICollection<Adresse> _adresses;

        /// <summary>
        /// Obtient ou définit la valeur de la propriété TELEPHONES.
        /// </summary>
        public virtual ICollection<Telephone> Telephones
        {
            // Same rule as Adresses: null until assigned, and readers should check before
            // enumerating.
            get { return _telephones; }
            set { _telephones = value; }
        }

        private ICollection<Telephone> _telephones;

        /// <summary>
        /// ID is 0 on a new instance, so 0 cannot be told apart from an unset identifier.
        /// </summary>
        public int ID { get; set; }

        #endregion
    }
}
