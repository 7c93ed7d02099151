/*
 * Sealed serializable snapshot of one intervention. It holds planned and actual start times and
 * durations; bloc, equipe and hospitalisation codes; operator and patient names; and statuses. It
 * also holds lists of gestes, intervenants, materials, exams and other traced items.
 * ListeIntervenants nests InterventionIntervenant entries. Every list property is null until
 * assigned, so readers must handle null as well as empty.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.IPOP
{
    [Serializable]
    public sealed class Intervention
    {
        public int? AncienId { get; set; }

        public string Anesthesie { get; set; }

        public string BlocCrCode { get; set; }

        public string BlocLibelle { get; set; }

        public string BlocUfCode { get; set; }

        public CheckListSecuritePatientStatut CheckListSecuritePatientStatut { get; set; }

        public string ClasseContamination { get; set; }

        public string Commentaire { get; set; }

        public CompteTextilesStatut CompteTextilesStatut { get; set; }

        /// <summary>
        /// Cote is the string form. CoteType below is declared with the type Cote, and in that type
        /// position the name resolves to the type, not to this string property.
        /// </summary>
        public string Cote { get; set; }

        public Cote CoteType { get; set; }

        /// <summary>
        /// All the durations here are short, so none can exceed 32767. DureeIncisionFermeture,
        /// DureeInduction and DureeReelle are nullable; Duree and DureePlanifiee are not and
        /// default to 0.
        /// </summary>
        public short Duree { get; set; }

        public short? DureeIncisionFermeture { get; set; }

        public short? DureeInduction { get; set; }

        public short DureePlanifiee { get; set; }

        public short? DureeReelle { get; set; }

        public string EquipeCrCode { get; set; }

        public string EquipeLibelle { get; set; }

        public string EquipeUfCode { get; set; }

        public int EquipeUniteId { get; set; }

        /// <summary>
        /// GestesLibelles is one string, kept separately from ListeGestesId, and nothing here keeps
        /// the two consistent.
        /// </summary>
        public string GestesLibelles { get; set; }

        /// <summary>
        /// HeureDebut and HeureDebutPlanifiee are non-nullable and read DateTime.MinValue if unset,
        /// while HeureDebutReelle can be null.
        /// </summary>
        public DateTime HeureDebut { get; set; }

        public DateTime HeureDebutPlanifiee { get; set; }

        public DateTime? HeureDebutReelle { get; set; }

        public string HospitalisationUfCode { get; set; }

        public int InterventionId { get; set; }

        public bool IsAmbulatoire { get; set; }

        public bool IsUrgence { get; set; }

        public List<string> ListeDmis { get; set; }

        public List<string> ListeDmrs { get; set; }

        public List<string> ListeExamens { get; set; }

        public List<int> ListeGestesId { get; set; }

        public List<InterventionIntervenant> ListeIntervenants { get; set; }

        public List<string> ListeMateriels { get; set; }

        public List<string> ListePansements { get; set; }

        public List<string> ListeProduitsPharma { get; set; }

        public List<string> ListeRisquesPatient { get; set; }

        public string Oeil { get; set; }

        public int? OperateurIntervenantId { get; set; }

        public string OperateurNomCourt { get; set; }

        public string OperateurNomPrenom { get; set; }

        public int? PatientId { get; set; }

        public string PatientNomPrenom { get; set; }

        public string RadioMateriel { get; set; }

        /// <summary>
        /// RadioProduitDoseSurface is decimal?, so null stays distinct from 0.
        /// </summary>
        public decimal? RadioProduitDoseSurface { get; set; }

        public string SalleLibelle { get; set; }

        public string ScoreAsa { get; set; }

        public InterventionStatut Statut { get; set; }

        public string VoieDAbord { get; set; }

        public string RadioTempsScopieUnite { get; set; }
        /// <summary>
        /// RadioTempsScopie is also decimal?, and is stored apart from the RadioTempsScopieUnite
        /// string above it.
        /// </summary>
        public decimal? RadioTempsScopie { get; set; }
        public string RadioRegion { get; set; }
    }
}
