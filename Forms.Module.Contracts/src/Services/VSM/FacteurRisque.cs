using System;


namespace Forms.Module.Contracts.Services.VSM
{
    /// <summary>
    /// Contrat de données pour un facteur de risque.
    /// </summary>
    [Serializable]
    public class FacteurRisque
    {
        /// <summary>
        /// Identifiant.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Identifiant du type de facteur de risque.
        /// </summary>
        public int? TypeFacteurRisqueId { get; set; }

        /// <summary>
        /// Identifiant du type d'invalidité.
        /// </summary>
        public int? TypeInvaliditeId { get; set; }

        /// <summary>
        /// Date du facteur de risque.
        /// </summary>
        public DateTime DateFacteurRisque { get; set; }

        /// <summary>
        /// Date du facteur de risque formatée.
        /// </summary>
        public string DateFacteurRisqueForEditing { get; set; }

        /// <summary>
        /// Libellé pour l'affichage (libellé de l'invalidité ou le commentaire).
        /// </summary>
        public string LibelleForDisplay { get; set; }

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
        public string Sitecode { get; set; }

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
    }
}
