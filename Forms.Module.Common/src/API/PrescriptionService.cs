using Forms.Module.Contracts.Services.Prescription;
using System.Collections.Generic;

namespace Forms.Module.Common.API
{
	/// <summary>
	/// Prescription facade. Results come back wrapped in DataResult, so callers must check the
	/// outcome as well as the value.
	/// </summary>
	public sealed class PrescriptionService : ModuleAPIService
	{
		public PrescriptionService(ModuleAPI moduleAPI)
			: base(moduleAPI)
		{
		}

		/// <summary>
		/// Permet de charger une prescription, si son visa est supérieur à "En cours" alors il n'est pas possible de le charger (Voir MODIF_PRESCRIPTION).
		/// </summary>
		public DataResult<Prescription> ChargerPrescription(int patientId, int intervenantId, int venueId, int sejourId)
		{
			// The summary states that a prescription whose visa is past "En cours" cannot be
			// loaded.
			return GetService<IPrescriptionService>().ChargerPrescription(patientId, intervenantId, venueId, sejourId);
		}

		/// <summary>
        /// Vérifier l'existence d'une prescription précise "En_Cours" pour ce patient
        /// </summary>
        /// <param name="patientId">patientID</param>
        /// <returns>Vrai si une prescription en cours existe, faux sinon</returns>
		public DataResult<bool> PatientPossedePrescriptionEnCours(int patientId)
        {
            // Only the patient is needed; no practitioner or stay context is passed.
            return GetService<IPrescriptionService>().PatientPossedePrescriptionEnCours(patientId);
        }


        /// <summary>
        /// Permet de vérifier les droits d'un intervenant à signer la prescription chargée
        /// </summary>
        public DataResult<bool> VerificationDroitsIntervenant(int patientId, int intervenantId, int venueId, int sejourId)
		{
			// Call this before Prescrire to check that the practitioner may sign the loaded
			// prescription.
			return GetService<IPrescriptionService>().VerificationDroitsIntervenant(patientId, intervenantId, venueId, sejourId);
		}

		/// <summary>
		/// Permet de prescrire et signer un ensemble de médicaments, examens de labo ou d'imageries.
		/// </summary>
		/// <param name="prescription">La prescription à signer</param>
		/// <param name="intervenantId">L'identifiant référence de l'intervenant</param>
        /// <param name="venueId">L'identifiant de la venue final [V1]</param>
		/// <param name="sejourId">L'identifiant du séjour final [V1]</param>
		/// <returns>La prescription avec les statuts mis à jours</returns>
		public DataResult<Prescription> Prescrire(Prescription prescription, int intervenantId, int venueId, int sejourId)
		{
			// Signs the prescription. The returned prescription carries the updated statuses and
			// should replace the caller's copy.
			return GetService<IPrescriptionService>().Prescrire(prescription, intervenantId, venueId, sejourId);
		}

		/// <summary>
		/// Permet de mettre à jour le visa d'un élément (médicament, examen de labo ou imagerie) en déclarant l'arrêt de l'élément.
		/// </summary>
		/// <param name="prescriptionElementId">L'identifiant de l'élément de prescription</param>
		/// <param name="intervenantId">L'identifiant référence de l'intervenant</param>
        /// <param name="venueId">L'identifiant de la venue final [V1]</param>
		/// <param name="sejourId">L'identifiant du séjour final [V1]</param>
		/// <returns>La prescription avec le visa de l'élément mis à jour</returns>
		public DataResult<Prescription> ArretPrescriptionElement(int prescriptionElementId, int intervenantId, int venueId, int sejourId)
		{
			// Stops one element by updating its visa; the whole prescription is returned.
			return GetService<IPrescriptionService>().ArretPrescriptionElement(prescriptionElementId, intervenantId, venueId, sejourId);
		}

		/// <summary>
		/// Permet de mettre à jour l'ALD d'un élément (médicament, examen de labo ou imagerie) sans modifier son visa.
		/// </summary>
		/// <param name="prescriptionElementId">L'identifiant de l'élément de prescription</param>
		/// <param name="intervenantId">L'identifiant référence de l'intervenant</param>
		/// <param name="ald">ALD oui ou non</param>
        /// <param name="venueId">L'identifiant de la venue final [V1]</param>
		/// <param name="sejourId">L'identifiant du séjour final [V1]</param>
		/// <returns>La prescription avec l'ALD de l'élément mis à jour</returns>
		public DataResult<Prescription> MiseAJourAld(int prescriptionElementId, int intervenantId, bool ald, int venueId, int sejourId)
		{
			// Changes only the ALD flag of one element; its visa is left as is.
			return GetService<IPrescriptionService>().MiseAJourAld(prescriptionElementId, intervenantId, ald, venueId, sejourId);
		}

		/// <summary>
		/// Permet de mettre à jour l'ALD d'une liste d'éléments (médicaments, examens de labo ou imageries) sans modifier leurs visas.
		/// </summary>
		/// <param name="elementsIds">La liste des élements de prescrition à mettre à jour</param>
		/// <param name="intervenantId">L'identifiant référence de l'intervenant</param>
		/// <param name="ald">ALD oui ou non</param>
        /// <param name="venueId">L'identifiant de la venue final [V1]</param>
		/// <param name="sejourId">L'identifiant du séjour final [V1]</param>
		/// <returns>La prescription avec l'ALD des éléments mis à jour</returns>
		public DataResult<Prescription> MiseAJourAlds(List<int> elementsIds, int intervenantId, bool ald, int venueId, int sejourId)
		{
			// Batch form of MiseAJourAld, applied to every listed element id.
			return GetService<IPrescriptionService>().MiseAJourAlds(elementsIds, intervenantId, ald, venueId, sejourId);
		}

		/// <summary>
		/// Permet de récupérer l'identifiant de prescription signée via l'id patient
		/// </summary>
		public int? RecupererPrescriptionSigneeParPatientId(int patientId)
		{
			// Returns null when the service finds no signed prescription for the patient.
			return GetService<IPrescriptionService>().RecupererPrescriptionSigneeParPatientId(patientId);
		}

		/// <summary>
		/// Permet de vérifier si la prescription est signable
		/// </summary>
        /// <param name="prescription">La prescription</param>
		/// <param name="intervenantId">L'identifiant référence de l'intervenant</param>
        /// <param name="venueId">L'identifiant de la venue final [V1]</param>
		/// <param name="sejourId">L'identifiant du séjour final [V1]</param>
		public DataResult<bool> EstPrescriptionSignable(Prescription prescription, int intervenantId, int venueId, int sejourId)
		{
			// Signability check that does not sign the prescription.
			return GetService<IPrescriptionService>().EstPrescriptionSignable(prescription, intervenantId, venueId, sejourId);
		}

	}
}
