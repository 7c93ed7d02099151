/*
 * Sealed serializable intervention record for the Cro types. It holds a start time, durations,
 * room and specialty codes, radiology values, status enums, CroIntervenant entries and arrays of
 * item labels. Each array property is null until assigned and may also be empty.
 */
using System;

namespace Forms.Module.Contracts.Services.IPOP
{
    [Serializable]
    public sealed class CroIntervention
    {
        public string Anesthesie { get; set; }

        public string Cote { get; set; }

        public CroCheckListSecuritePatientStatut CroCheckListSecuritePatientStatut { get; set; }

        public CroCompteTextilesStatut CroCompteTextilesStatut { get; set; }

        public CroIntervenant[] CroIntervenants { get; set; }

        public DateTime DateHeure { get; set; }

        public string[] Dmis { get; set; }

        public string[] Dmrs { get; set; }

        /// <summary>
        /// Duree is a plain int that defaults to 0, while DureeIncisionFermeture and DureeInduction
        /// are int? and can be null.
        /// </summary>
        public int Duree { get; set; }

        public int? DureeIncisionFermeture { get; set; }

        public int? DureeInduction { get; set; }

        public string[] Examens { get; set; }

        public int Id { get; set; }

        public string LibelleSpecialite { get; set; }

        public string[] ProduitsPharma { get; set; }

        public string Salle { get; set; }

        public int? TypeInterventionId { get; set; }

        public string TypeInterventionLibelle { get; set; }

        public string UfCodeBloc { get; set; }

        public string UfCodeSpecialite { get; set; }

        public string RadioMateriel { get; set; }

        /// <summary>
        /// RadioPDS is decimal?, so a missing value (null) stays distinct from 0.
        /// </summary>
        public decimal? RadioPDS { get; set; }

        public bool Urgence { get; set; }

        public string ClasseContamination { get; set; }

        public string ScoreAsa { get; set; }
    }
}
