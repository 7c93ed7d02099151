using System;


namespace Forms.Module.Contracts.Services.VSM
{
    /// <summary>
    /// Contrat de données pour les troubles psy.
    /// </summary>
    [Serializable]
    public class TroublePsy
    {
        /// <summary>
        /// Indique si l'enregistrement est supprimé.
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Identifiant de l'intervenant.
        /// </summary>
        public int IntervenantId { get; set; }

        /// <summary>
        /// Identifiant du patient.
        /// </summary>
        public int PatientId { get; set; }

        /// <summary>
        /// Date de modification.
        /// </summary>
        public DateTime DateModification { get; set; }

        /// <summary>
        /// Date de création.
        /// </summary>
        public DateTime DateCreation { get; set; }

        /// <summary>
        /// Code du site.
        /// </summary>
        public string SiteCode { get; set; }

        /// <summary>
        /// Code du centre de responsabilité.
        /// </summary>
        public string CrCode { get; set; }

        /// <summary>
        /// Indique si l'antécédent est important sur tous les centres de responsabilité.
        /// </summary>
        public bool ImportantTous { get; set; }

        /// <summary>
        /// Commentaire de l'antécédent.
        /// </summary>
        public string Commentaire { get; set; }

        /// <summary>
        /// Libellé de l'antécédent.
        /// </summary>
        public string Libelle { get; set; }

        /// <summary>
        /// Identifiant du détail de l'antécédent.
        /// </summary>
        public int? DetailTroublePsyId { get; set; }

        /// <summary>
        /// Code CIM de l'antécédent.
        /// </summary>
        public string CodeCim { get; set; }

        /// <summary>
        /// Date de saisie de l'antécédent.
        /// </summary>
        public DateTime? DateSaisie { get; set; }

        /// <summary>
        /// Identifiant type de trouble psy
        /// </summary>
        public int TypeTroublePsyId { get; set; }
        /// <summary>
        /// Identifiant du trouble psy.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// indique si le trouble est marqué en favori par le centre de responsabilité concerné.
        /// </summary>
        /// If null ne pas gérer (cas pour la v2) 
        public bool? IsFavoriCr { get; set; } 


        /// <summary>
        /// Identifiant du dossier spécialité.
        /// </summary>
        public int AppId { get; set; }
    }
}
