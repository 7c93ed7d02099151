using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace Forms.Module.Contracts
{
    /// <summary>
    /// Informations de contexte de l'édition de fiche
    /// </summary>
    [Serializable]
    [DataContract]
    public class EditionContextInfo
    {
        /// <summary>
        /// Model xaml à charger dans le document, exprimé sous forme de noeuds avec serialisation xml, à nul pour le modèle par défaut
        /// <remarks>
        /// Pour un format spécifique uniquement
        /// <see cref="Forms.Module.BusinessLogic.TypedDataset.Detail.Extensions.FicheExtensions.GetContextModelXml(Forms.Module.BusinessLogic.TypedDataset.Detail.Data.FicheRow)"/>
        /// <see cref="Forms.Module.BusinessLogic.TypedDataset.Detail.Extensions.FicheExtensions.SetContextModelFromXml(Forms.Module.BusinessLogic.TypedDataset.Detail.Data.FicheRow, string)"/>
        /// </remarks>
        /// </summary>
        [DataMember]
        public string ModelAsXml { get; set; }

        /// <summary>
        /// Culture de l'utilisateur (optionnel) pour l'affichage des données
        /// </summary>
        [DataMember]
        public CultureInfo Culture { get; set; }

        /// <summary>
        /// True si la fiche doit être ouverte en lecture uniquement
        /// </summary>
        [DataMember]
        public bool Readonly { get; set; }

        /// <summary>
        /// Contexte de la fiche    
        /// </summary>
        [DataMember]
        public ContextData ContextData { get; set; }

        /// <summary>
        /// Date fonctionnelle voulue pour le chargement de la fiche (utilisée pour prendre la bonne version de la fiche)
        /// </summary>
        [DataMember]
        public DateTime? DateFonctionnelle { get; set; }

        /// <summary>
        /// Intervenant fonctionnel voulu pour le chargement de la fiche
        /// </summary>
        [DataMember]
        public int? IntervenantFonctionnel { get; set; }
    }

    /// <summary>
    /// Classe de contexte pour la fiche en cours d'affichage
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class ContextData
    {
        /// <summary>
        /// SessionId
        /// </summary>
        [DataMember]
        public long? SessionId { get; set; }

        /// <summary>
        /// Code du site actif
        /// </summary>
        [DataMember]
        public string SiteCode { get; set; }

        /// <summary>
        /// Date de création de la fiche
        /// </summary>
        [DataMember]
        public DateTime? DateCreation { get; set; }

        /// <summary>
        /// Date de modification de la fiche
        /// </summary>
        [DataMember]
        public DateTime? DateModification { get; set; }

        /// <summary>
        /// Id de l'intervenant de création
        /// </summary>
        [DataMember]
        public int? IntervenantId { get; set; }

        /// <summary>
        /// Id de l'intervenant de modification
        /// </summary>
        [DataMember]
        public int? IntervenantModifieurId { get; set; }

        /// <summary>
        /// L'état de validation
        /// </summary>
        [DataMember]
        public EtatValidation EtatValidation { get; set; }

        /// <summary>
        /// La date de dernière modification de l'état de validation
        /// </summary>
        [DataMember]
        public DateTime? EtatValidationDateModification { get; set; }

        /// <summary>
        /// L'intervenant au niveau de l'état de validation
        /// </summary>
        [DataMember]
        public int? EtatValidationIntervenantId { get; set; }

        /// <summary>
        /// Id de la fiche (0 si fiche indéterminée)
        /// </summary>
        [DataMember]
        public int FicheId { get; set; }

        /// <summary>
        /// True si c'est une nouvelle fiche (pas encore sauvegardée)
        /// </summary>
        [DataMember]
        public bool FicheIsNew { get; set; }

        /// <summary>
        /// True si je suis en mode création de fiche fille
        /// </summary>
        [DataMember]
        public bool FicheIsChild { get; set; }

        /// <summary>
        /// True si l'utilisateur a actionné un bouton spécifique qui affiche le sélecteur de modèle quand il souhaite créer une nouvelle fiche
        /// </summary>
        [DataMember]
        public bool FormulaireSelectionParametrageIsVisible { get; set; }

        /// <summary>
        /// Id de la fiche parent dans une MAJ depuis une fiche mère (utilisé uniquement en création)
        /// </summary>
        [DataMember]
        public int? FicheParentId { get; set; }

        /// <summary>
        /// Id du document associé à la fiche parent (utilisé uniquement en création)
        /// </summary>
        [DataMember]
        public Guid? FicheDocumentId { get; set; }

        /// <summary>
        /// Id du patient
        /// </summary>
        [DataMember]
        public int PatientId { get; set; }

        /// <summary>
        /// Prénom du patient
        /// </summary>
        [DataMember]
        public string PatientFirstName { get; set; }

        /// <summary>
        /// Nom du patient
        /// </summary>
        [DataMember]
        public string PatientLastName { get; set; }

        /// <summary>
        /// Prénom et nom de famille du patient
        /// </summary>
        [DataMember]
        public string PatientIdentity { get; set; }

        /// <summary>
        /// Nom de naissance du patient
        /// </summary>
        [DataMember]
        public string PatientBirthName { get; set; }

        /// <summary>
        /// Date de naissance du patient
        /// </summary>
        [DataMember]
        public DateTime? PatientBirthdate { get; set; }

        /// <summary>
        /// Sexe du patient
        /// </summary>
        [DataMember]
        public string PatientSexe { get; set; }

        /// <summary>
        /// Situation du patient
        /// </summary>
        [DataMember]
        public string PatientSituation { get; set; }

        /// <summary>
        /// IPP du patient
        /// </summary>
        [DataMember]
        public string PatientIpp { get; set; }

        /// <summary>
        /// Id de l'utilisateur
        /// </summary>
        [DataMember]
        public int UserId { get; set; }

        /// <summary>
        /// Prénom de l'utilisateur
        /// </summary>
        [DataMember]
        public string UserFirstName { get; set; }

        /// <summary>
        /// Nom de l'utilisateur
        /// </summary>
        [DataMember]
        public string UserLastName { get; set; }

        /// <summary>
        /// Nom et prénom de l'utilisateur
        /// </summary>
        [DataMember]
        public string UserCompleteName { get; set; }

        /// <summary>
        /// Titre de l'utilisateur
        /// </summary>
        [DataMember]
        public string UserTitle { get; set; }

        /// <summary>
        /// Favori connecté. Renseigne s'il existe une version personalisé d'un formulaire générique.
        /// </summary>
        [DataMember]
        public int? UserFavorite { get; set; }

        /// <summary>
        /// Centre de responsabilité de l'utilisateur
        /// </summary>
        [DataMember]
        public string ResponsabilityCenterCode { get; set; }

        /// <summary>
        /// Libellé court du centre de responsabilité de l'utilisateur
        /// </summary>
        [DataMember]
        public string ResponsabilityCenterName { get; set; }

        /// <summary>
        /// Le CR de création
        /// </summary>
        [DataMember]
        public string ResponsabilityCenterCodeCreation { get; set; }

        /// <summary>
        /// Centre de responsabilité de rattachement, carried alongside the creation and edition
        /// codes. The three may differ, so do not substitute one for another.
        /// </summary>
        [DataMember]
        public string ResponsabilityCenterCodeRattachement { get; set; }

        /// <summary>
        /// Centre de responsabilité d'édition, kept separate from ResponsabilityCenterCode, which
        /// is the user's current one.
        /// </summary>
        [DataMember]
        public string ResponsabilityCenterCodeEdition { get; set; }

        /// <summary>
        /// La UFF de l'interventions en cours
        /// </summary>
        [DataMember]
        public string UniteFonctionnelleCode { get; set; }

        /// <summary>
        /// Le libellé de l'UVF en cours
        /// </summary>
        [DataMember]
        public string UniteFonctionnelleLibelle { get; set; }

        /// <summary>
        /// Le nom du document
        /// </summary>
        [DataMember]
        public string DocumentName { get; set; }

        /// <summary>
        /// L'identifiant du document associé à cette fiche
        /// Provient de :
        /// <see cref="Forms.Module.BusinessLogic.TypedDataset.Detail.FicheRow.DocumentId"/>
        /// </summary>
        [DataMember]
        public Guid? DocumentId { get; set; }

        /// <summary>
        /// L'identifiant de la nomenclature de document depuis laquelle la fiche en cours a été ouverte pour édition
        /// Provient de :
        /// <see cref="Forms.Module.BusinessLogic.Services.OpenFicheService.OpenFicheService._documentSelectionId"/>
        /// </summary>
        [DataMember]
        public Guid? DocumentSelectionId { get; set; }

        /// <summary>
        /// Le code venue du document
        /// </summary>
        [DataMember]
        public string Venue { get; set; }

        /// <summary>
        /// L'identifiant du dossier spécialité sélectionné par l'utilisateur
        /// Provient de :
        /// <see cref="Forms.Module.BusinessLogic.Services.OpenFicheService.OpenFicheService._dossierSpecialiteId"/>
        /// </summary>
        [DataMember]
        public Guid? DossierSpecialiteId { get; set; }

        /// <summary>
        /// Liste des codes de spécialité courante
        /// Provient de :
        /// <see cref="Forms.Module.BusinessLogic.Services.OpenFicheService.OpenFicheService._specialityCodes"/>
        /// </summary>
        [DataMember]
        public string[] SpecialityCodes { get; set; }

        /// <summary>
        /// L'identifiant de l'élément de nomenclature choisi à la création du document
        /// Provient de :
        /// <see cref="Forms.Module.BusinessLogic.TypedDataset.Detail.FicheRow.NomenclatureElementId"/>
        /// </summary>
        [DataMember]
        public Guid? NomenclatureElementId { get; set; }

        /// <summary>
        /// Diagnostic dump of the main identifiers, one "Name : value" per line. It never throws:
        /// any failure is returned as text so logging code cannot crash.
        /// </summary>
        public override string ToString()
        {
            // The try block is a guard only. AppendLine accepts null strings, and null Guids are
            // written as "null" explicitly below.
            try
            {
                var result = new System.Text.StringBuilder();
                result.Append("FicheId : ");
                result.AppendLine(FicheId.ToString());
                result.Append("PatientId : ");
                result.AppendLine(PatientId.ToString());
                result.Append("PatientIpp : ");
                result.AppendLine(PatientIpp);
                result.Append("UserId : ");
                result.AppendLine(UserId.ToString());
                result.Append("UserName : ");
                // With both names null this still yields ", ", not an empty line.
                result.AppendLine(UserLastName + ", " + UserFirstName);
                result.Append("ResponsabilityCenterCode : ");
                result.AppendLine(ResponsabilityCenterCode);
                result.Append("ResponsabilityCenterName : ");
                result.AppendLine(ResponsabilityCenterName);
                result.Append("DossierSpecialiteId : ");
                result.AppendLine(DossierSpecialiteId.HasValue ? DossierSpecialiteId.Value.ToString() : "null");
                result.Append("DocumentSelectionId : ");
                result.AppendLine(DocumentSelectionId.HasValue ? DocumentSelectionId.Value.ToString() : "null");
                result.Append("NomenclatureElementId : ");
                result.AppendLine(NomenclatureElementId.HasValue ? NomenclatureElementId.Value.ToString() : "null");
                result.Append("DocumentName : ");
                result.AppendLine(DocumentName);

                return result.ToString();
            }
            catch (Exception e)
            {
                // The exception text is returned in place of the dump so the caller still gets a
                // string.
                return "Erreur ContextData.ToString : \n" + e.ToString();
            }
        }
    }

    /// <summary>
    /// Saved form record exchanged over WCF. FormId is the model Guid and Id the numeric fiche id;
    /// FicheMereId links to a parent fiche when there is one.
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class FormItem
    {
        [DataMember]
        public Guid FormId { get; set; }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int PatientId { get; set; }

        [DataMember]
        public int IntervenantId { get; set; }

        [DataMember]
        public int IntervenantModifId { get; set; }

        [DataMember]
        public string CentreResponsabiliteCode { get; set; }

        [DataMember]
        public string CentreResponsabiliteModificationCode { get; set; }

        [DataMember]
        public int? FicheMereId { get; set; }

        [DataMember]
        public DateTime DateCreation { get; set; }

        [DataMember]
        public DateTime? DateModification { get; set; }

        [DataMember]
        public DateTime? DateFonctionnelle { get; set; }

        [DataMember]
        public DateTime? DateFinFonctionnelle { get; set; }

        [DataMember]
        public int? IntervenantFonctionnelId { get; set; }

        [DataMember]
        public string IntervenantFonctionnel { get; set; }

        [DataMember]
        public string Resume { get; set; }

        [DataMember]
        public string Venue { get; set; }

        [DataMember]
        public EtatValidation EtatValidation { get; set; }

        /// <summary>
        /// Full serialized content of the fiche as an XML string.
        /// </summary>
        [DataMember]
        public string ContentAsXml { get; set; }

        [DataMember]
        public bool IsDeleted { get; set; }

        [DataMember]
        public Guid? DocumentId { get; set; }

        [DataMember]
        public int? VersionFiche { get; set; }

        [DataMember]
        public string Annotation { get; set; }
    }

    /// <summary>
    /// Template de lettre
    /// </summary>
    [Serializable]
    public sealed class LetterTemplate
    {
        /// <summary>
        /// Identifiant du formulaire
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Titre du formulaire
        /// </summary>
        public string Titre { get; set; }

        /// <summary>
        /// Liste des centres de responsabilité autorisés du formulaire
        /// </summary>
        public System.Collections.Generic.List<string> CentreReponsabiliteCodes { get; set; }

        /// <summary>
        /// Liste des id d'intervenant à qui appartient le formulaire
        /// </summary>
        public System.Collections.Generic.List<int> Intervenants { get; set; }
    }
}
