using System;
using System.Collections.Generic;


namespace Forms.Module.Contracts.Services.VSM
{
    /// <summary>
    /// Contrat de données pour une allergie.
    /// </summary>
    [Serializable]
    public class Allergie
    {
        /// <summary>
        /// Identifiant.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// UUID de l'antécédent lié.
        /// Remarque : pour un ajout l'identifiant n'est pas initialisé.
        /// </summary>
        [Obsolete("Cette propriété est obsolète, elle n'est plus alimentée.")]
        public Guid UUIDAntecedent { get; set; }

        /// <summary>
        /// Identifiant de l'antécédent lié.
        /// </summary>
        public int? OldAntecedentId { get; set; }

        /// <summary>
        /// Indique si c'est un ancien diagnostic.
        /// </summary>
        public bool IsOlDiagnostic { get; set; }

        /// <summary>
        /// Identifiant du type d'antécédent.
        /// </summary>
        public int TypeAntecedentId { get; set; }

        /// <summary>
        /// Identifiant du type d'allergie.
        /// </summary>
        public int TypeAllergieId { get; set; }

        /// <summary>
        /// Date de saisie.
        /// Remarque : pour un ajout la propriété est initialisée [avec DateTime.MinValue].
        /// </summary>
        public DateTime DateSaisie { get; set; }

        /// <summary>
        /// Date de saisie pour l'affichage en mode édition.
        /// </summary>
        [Obsolete("Cette propriété est obsolète, elle n'est plus alimentée.")]
        public string DateSaisieForEditing { get; set; }

        /// <summary>
        /// Code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Libellé.
        /// </summary>
        public string Libelle { get; set; }

        /// <summary>
        /// Manifestation.
        /// </summary>
        public string Manifestation { get; set; }

        /// <summary>
        /// Validation médical.
        /// </summary>
        public bool ValidationMedicale { get; set; }

        /// <summary>
        /// Indique si l'allergie est un favori du centre de responsabilité.
        /// Si l'attribut est null, l'état du flag est à interprêter comme une absence de donnée.
        /// </summary>
        public bool? IsFavoriCr { get; set; }

        /// <summary>
        /// Indique si l'allergie est importante sur tous les centres de responsabilité.
        /// </summary>
        public bool ImportantTous { get; set; }

        /// <summary>
        /// Code du centre de responsabilité.
        /// </summary>
        public string CrCode { get; set; }

        /// <summary>
        /// Code du site de l'utilisateur.
        /// </summary>
        public string SiteCode { get; set; }

        /// <summary>
        /// Horodate de création.
        /// </summary>
        public DateTime DateCreation { get; set; }

        /// <summary>
        /// Horodate de modification.
        /// </summary>
        public DateTime DateModification { get; set; }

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
        /// Liste des Favoris configurés par ce CR pour les allergies
        /// </summary>
        public ICollection<AntecedentFavoriCr> ListAtcdAntecedentFavoriCr { get; set; }

        /// <summary>
        /// Identifiant du dossier spécialité.
        /// </summary>
        public int AppId { get; set; }
    }
}
