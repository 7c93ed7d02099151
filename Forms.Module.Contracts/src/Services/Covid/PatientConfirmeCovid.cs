/*
 * Serializable record of one confirmed patient report: the patient's identity and contact details,
 * answers on symptoms, exposure and consent, and a list of CasContact entries, each with its own
 * identity, last contact date and disclosure consent.
 */
using System;
using System.Collections.Generic;

//ReSharper disable once CheckNamespace
namespace Forms.Module.Contracts.Services.Covid
{
    [Serializable]
    public class PatientConfirmeCovid
    {

        /// <summary>
        /// DateCreationFiche and DateNaissance are non-nullable and read as DateTime.MinValue when
        /// unset. Only DateSymptomes is nullable, so a missing symptom date stays distinguishable
        /// from a set one.
        /// </summary>
        public DateTime DateCreationFiche { get; set; }

        public string NumeroPSAMouFINESS { get; set; }

        public string NirAvecCle { get; set; }

        public string NomPatient { get; set; }

        public string PrenomPatient { get; set; }
        
        public DateTime DateNaissance { get; set; }
        
        public string Telephone { get; set; }

        public string CodePostal { get; set; }

        public string SituationDuPatient { get; set; }

        public bool SymptomesCOVID { get; set; }

        public DateTime? DateSymptomes { get; set; }

        public string OrigineDiagnostic { get; set; }

        public string ExpositionPlusDixPersonnes { get; set; }

        public bool BesoinAccompagnementSocial { get; set; }

        public bool PatientSoignant { get; set; }

        public bool VoyageQuatorzeJours { get; set; }

        public bool PatientInforme { get; set; }

        public bool AccordPatientTransmissionIdentite { get; set; }

        /// <summary>
        /// No initializer creates this list, so it stays null until a caller assigns it.
        /// </summary>
        public List<CasContact> CasContact { get; set; }
    }

    [Serializable]
    public class CasContact
    {
        public string Nom { get; set; }

        public string Prenom { get; set; }
        
        public DateTime DateNaissance { get; set; }

        public string Telephone { get; set; }
        
        public string CodePostal { get; set; }
        
        public DateTime DateDernierContact { get; set; }

        public bool ConsentementDivulgationIdentite { get; set; }
    }
}
