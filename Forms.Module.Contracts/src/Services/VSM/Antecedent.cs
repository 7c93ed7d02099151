using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.VSM
{
    /// <summary>
    /// Contrat de données pour un antécédent.
    /// </summary>
    [Serializable]
    public class Antecedent
    {
        #region Properties

        /// <summary>
        /// Identifiant.
        /// </summary>
        public int Id { get; set; }
        //LES DIFFERENTS TYPE D'ANTE (MEDIC, CHIRURGICAL...)
        public enum EnumTypeAntecedentBusiness
        {
            /// <summary>
            /// The values are not contiguous: 8 and 9 are unused and StatutVaccinal is 10. Cast any
            /// stored integer, such as TypeAntecedentId, with care, because Enum.IsDefined is false
            /// for 8, 9 and any value outside the list.
            /// </summary>
            Medical = 1,
            Chirurgical = 2,
            Gyneco = 3,
            Familial = 4,
            Allergie = 5,
            RisqueSanitaire = 6,
            FacteurDeRisque = 7,
            /// <summary>
            /// Appending a member means choosing a value explicitly; the next implicit value would
            /// be 11, not 8.
            /// </summary>
            StatutVaccinal = 10
        }

        /// <summary>
        /// Identifiant V1 du diagnostic. Permet d'identifier les diagnostics migrés V1
        /// </summary>
        public int? OldAntecedentId { get; set; }

        /// <summary>
        /// Indique si c'est un ancien diagnostic
        /// </summary>
        public bool IsOlDiagnostic { get; set; }

        /// <summary>
        /// Identifiant du type de l'antécédent.
        /// </summary>
        public int TypeAntecedentId { get; set; }

        /// <summary>
        /// Type de date pour la date de saisie.
        /// </summary>
        public int TypeDateSaisie { get; set; }

        /// <summary>
        /// Date de saisie.
        /// </summary>
        public DateTime DateSaisie { get; set; }

        /// <summary>
        /// Format de la date de saisie.
        /// </summary>
        public string FormatDateSaisie { get; set; }

        /// <summary>
        /// Date de saisie formatée.
        /// </summary>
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
        /// Libellé complémentaire.
        /// </summary>
        public string LibelleComplementaire { get; set; }

        /// <summary>
        /// Commentaire.
        /// </summary>
        public string Commentaire { get; set; }

        /// <summary>
        /// Indique le caractère ALD pour les antécédents médicaux.
        /// </summary>
        public bool Ald { get; set; }

        /// <summary>
        /// Indique si l'antécédent est un favori du centre de responsabilité.
        /// Si l'attribut est null, l'état du flag est à interprêter comme une absence de donnée.
        /// </summary>
        public bool? IsFavoriCr { get; set; }

        /// <summary>
        /// Indique si l'antécédent est important sur tous les centres de responsabilité.
        /// </summary>
        public bool ImportantTous { get; set; }

        /// <summary>
        /// Code du centre de responsabilité.
        /// </summary>
        public string CrCode { get; set; }

        /// <summary>
        /// Identifiant du parent le plus proche.
        /// </summary>
        public int? ParentId { get; set; }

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
        /// Identifiant de l'intervenant.
        /// </summary>
        public int IntervenantId { get; set; }

        /// <summary>
        /// Identifiant du patient.
        /// </summary>
        public int PatientId { get; set; }

        /// <summary>
        /// Suppression logique.
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Accès spécifique de l'antécédent pour le centre de responsabilité courant.
        /// </summary>
        public int RightAccess { get; set; }

        /// <summary>
        /// Intervenants référents ayant accès.
        /// </summary>
        public List<int> IntervenantReferenceAccessIdList { get; set; }
        /// <summary>
        /// Centre de responsabilité référent.
        /// </summary>
        public List<int> CRReferenceAccessIdList { get; set; }
        /// <summary>
        /// Les antécédents reliés
        /// </summary>
        public List<int> ListLienParenteId { get; set; }

        #endregion

        /// <summary>
        /// Identifiant du dossier spécialité.
        /// </summary>
        public int AppId { get; set; }
    }


}
