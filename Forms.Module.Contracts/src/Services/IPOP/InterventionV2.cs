/*
 * Sealed serializable intervention record with more detail than Intervention. Besides timings,
 * codes and statuses, it pairs several label lists with a details list, such as ListeDMI with
 * ListeDMIDetails. Each detail is an InterventionTracabiliteItem of named columns. It also nests
 * information items, intervenants, materials, comments and form links. Nothing in the class keeps
 * a label list and its details list the same length or order.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.IPOP
{
    [Serializable]
    public sealed class InterventionV2
    {
        public string EquipeCrCode { get; set; }

        public string BlocUfCode { get; set; }

        public List<InterventionInformation> ListeInfosMedicalesParamedicales { get; set; }

        /// <summary>
        /// IsInfosMedicalesAValider is Boolean?, so it can be null, unlike IsAmbulatoire and
        /// IsUrgence.
        /// </summary>
        public Boolean? IsInfosMedicalesAValider { get; set; }

        public List<InterventionIntervenant> ListeIntervenants { get; set; }

        public List<InterventionMateriel> ListeMateriels { get; set; }

        public String RadioMateriel { get; set; }

        public Decimal? RadioProduitDoseSurface { get; set; }

        public Decimal? RadioTempsScopie { get; set; }

        public String RadioTempsScopieUnite { get; set; }
        public String RadioRegion { get; set; }

        public Int16? DureeIncisionFermeture { get; set; }

        /// <summary>
        /// HeureDebutIncision is nullable. Neither Intervention nor CroIntervention has a matching
        /// property.
        /// </summary>
        public DateTime? HeureDebutIncision { get; set; }

        public Int16? DureeInduction { get; set; }

        public CheckListSecuritePatientStatut CheckListSecuritePatientStatut { get; set; }

        public CompteTextilesStatut CompteTextilesStatut { get; set; }

        public List<String> ListeExamens { get; set; }

        public List<InterventionTracabiliteItem> ListeExamensDetails { get; set; }

        public List<String> ListeImagerie { get; set; }

        public List<InterventionTracabiliteItem> ListeImagerieDetails { get; set; }

        public List<String> ListeDMR { get; set; }

        public List<InterventionTracabiliteItem> ListeDMRDetails { get; set; }

        public List<String> ListeDMI { get; set; }

        public List<InterventionTracabiliteItem> ListeDMIDetails { get; set; }

        public List<String> ListeDMS { get; set; }

        public List<InterventionTracabiliteItem> ListeDMSDetails { get; set; }

        public List<String> ListeProduitsPharma { get; set; }

        public String BlocCrCode { get; set; }

        public String EquipeUfCode { get; set; }

        public List<InterventionFormulaireFiche> ListeFormulairesFiches { get; set; }

        public List<int> ListeGesteId { get; set; }

        public Int32 InterventionId { get; set; }

        public Int32? AncienId { get; set; }

        /// <summary>
        /// System.String, String and string name the same type, as do Int16 and short and Int32 and
        /// int. The mixed spellings change nothing in the serialized form.
        /// </summary>
        public System.String Libelle { get; set; }

        public System.DateTime HeureDebut { get; set; }

        public System.DateTime HeureDebutPlanifiee { get; set; }

        public System.DateTime? HeureDebutReelle { get; set; }

        /// <summary>
        /// Duree and DureePlanifiee are Int16 and default to 0, capped at 32767. DureeReelle may be
        /// null.
        /// </summary>
        public Int16 Duree { get; set; }

        public List<InterventionTracabiliteItem> ListeProduitsPharmaDetails { get; set; }

        public Int16? DureeReelle { get; set; }

        public String SalleLibelle { get; set; }

        public Int16 DureePlanifiee { get; set; }

        public System.String EquipeLibelle { get; set; }

        /// <summary>
        /// VenueId is nullable, while EquipeUniteId is not and defaults to 0.
        /// </summary>
        public Int32? VenueId { get; set; }

        public Int32 EquipeUniteId { get; set; }

        public List<InterventionCommentaire> ListeCommentaires { get; set; }

        public Boolean IsAmbulatoire { get; set; }

        public string RealisationUfCode { get; set; }

        /// <summary>
        /// The global:: prefix starts lookup at the root namespace, so this always resolves to the
        /// IPOP InterventionStatut.
        /// </summary>
        public global::Forms.Module.Contracts.Services.IPOP.InterventionStatut Statut { get; set; }

        public String PatientNomPrenomIpop { get; set; }

        public Int32? PatientId { get; set; }

        public String BlocLibelle { get; set; }

        public Boolean IsUrgence { get; set; }
    }
}
