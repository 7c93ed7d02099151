/*
 * Declares the prescription contract. Most calls take intervenantId, venueId and sejourId and
 * return a DataResult wrapper, either around a Prescription or around a bool for checks. Only
 * RecupererPrescriptionSigneeParPatientId returns a bare nullable int. Prescription is written
 * with its global:: path, which names the type unambiguously even though it shares its name with
 * the last segment of this namespace.
 */
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Prescription
{
    public interface IPrescriptionService : IService
    {
        DataResult<global::Forms.Module.Contracts.Services.Prescription.Prescription> ChargerPrescription(int patientId, int intervenantId, int venueId, int sejourId);

        DataResult<bool> PatientPossedePrescriptionEnCours(int patientId);

        DataResult<bool> VerificationDroitsIntervenant(int patientId, int intervenantId, int venueId, int sejourId);

        DataResult<global::Forms.Module.Contracts.Services.Prescription.Prescription> Prescrire(global::Forms.Module.Contracts.Services.Prescription.Prescription prescription, int intervenantId, int venueId, int sejourId);

        DataResult<global::Forms.Module.Contracts.Services.Prescription.Prescription> ArretPrescriptionElement(int prescriptionElementId, int intervenantId, int venueId, int sejourId);

        /// <summary>
        /// Updates the ald flag on a single element; MiseAJourAlds applies the same flag to a list
        /// of element ids.
        /// </summary>
        DataResult<global::Forms.Module.Contracts.Services.Prescription.Prescription> MiseAJourAld(int prescriptionElementId, int intervenantId, bool ald, int venueId, int sejourId);

        DataResult<bool> EstPrescriptionSignable(global::Forms.Module.Contracts.Services.Prescription.Prescription prescription, int intervenantId, int venueId, int sejourId);

        DataResult<global::Forms.Module.Contracts.Services.Prescription.Prescription> MiseAJourAlds(List<int> elementsIds, int intervenantId, bool ald, int venueId, int sejourId);

        int? RecupererPrescriptionSigneeParPatientId(int patientId);
    }
}
