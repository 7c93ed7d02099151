using System;

namespace Forms.Module.Contracts.Services.VSM
{
    /// <summary>
    /// Contrat de données pour un statut vaccinal.
    /// </summary>
    [Serializable]
    public class StatutVaccinal
    {
        #region Properties

        /// <summary>
        /// Identifiant.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Identifiant du type de statut vaccinal.
        /// </summary>
        public int TypeStatutVaccinalId { get; set; }

        /// <summary>
        /// Indique s'il s'agit d'un autre statut vaccinal.
        /// </summary>
        public bool IsAutreStatutVaccinal { get; set; }
        /// <summary>
        /// Date du rappel.
        /// </summary>
        public DateTime DateRappel { get; set; }

        /// <summary>
        /// Date du rappel formatée.
        /// </summary>
        public string DateRappelForEditing { get; set; }

        /// <summary>
        /// Libellé.
        /// </summary>
        public string Libelle { get; set; }

        /// <summary>
        /// Libellé pour l'affichage (libellé du statut vaccinal ou le commentaire).
        /// </summary>
        public string LibelleForDisplay { get; set; }

        /// <summary>
        /// Commentaire.
        /// </summary>
        public string Commentaire { get; set; }

        /// <summary>
        /// Valeur (bool en ATF).
        /// </summary>
        public int Value { get; set; }

        /// <summary>
        /// Valeur (bool en ATF) en représentation de chaine de caractère.
        /// </summary>
        public string ValueLibelle { get; set; }

        /// <summary>
        /// Horodate de création.
        /// </summary>
        public DateTime DateCreation { get; set; }

        /// <summary>
        /// Horodate de modification.
        /// </summary>
        public DateTime DateModification { get; set; }

        /// <summary>
        /// Code du centre de responsabilité.
        /// </summary>
        public string CrCode { get; set; }

        /// <summary>
        /// Code du site de l'utilisateur.
        /// </summary>
        public string SiteCode { get; set; }

        /// <summary>
        /// Identifiant du patient.
        /// </summary>
        public int PatientId { get; set; }

        /// <summary>
        /// Identifiant de l'intervenant.
        /// </summary>
        public int IntervenantId { get; set; }

        /// <summary>
        /// Suppression logique.
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Identifiant du dossier spécialité.
        /// </summary>
        public int AppId { get; set; }

        #endregion
    }
}
