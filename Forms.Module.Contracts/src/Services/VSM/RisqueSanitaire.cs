using System;

namespace Forms.Module.Contracts.Services.VSM
{
    /// <summary>
    /// Contrat de données pour un risque sanitaire.
    /// </summary>
    [Serializable]
    public class RisqueSanitaire
    {
        /// <summary>
        /// Identifiant.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Identifiant du type de risque sanitaire.
        /// </summary>
        public int TypeRisqueId { get; set; }

        /// <summary>
        /// Indique s'il s'agit d'un autre risque sanitaire.
        /// </summary>
        public bool IsAutreRisque { get; set; }

        /// <summary>
        /// Date du risque sanitaire.
        /// </summary>
        public DateTime DateRisque { get; set; }

        /// <summary>
        /// Date du risque sanitaire formatée.
        /// </summary>
        public string DateRisqueForEditing { get; set; }

        /// <summary>
        /// Libellé.
        /// </summary>
        public string Libelle { get; set; }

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
        /// Identifiant du dossier spécialité.
        /// </summary>
        public int? AppId { get; set; }

        /// <summary>
        /// Suppression logique.
        /// </summary>
        public bool IsDeleted { get; set; }
    }
}
