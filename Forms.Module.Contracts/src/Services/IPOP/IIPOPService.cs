/*
 * Declares the IPOP service contract, which creates intervention–form links and reads or updates
 * interventions, gestures and intervention types. Reads come in two generations. The older calls
 * return arrays and are scoped by an intervenant id, sometimes with a responsibility-centre code.
 * The V2 calls return lists and also take a site code, a reference intervenant id and an
 * application code. Each update returns a nullable Int32, so callers must handle a null result.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.IPOP
{
    public interface IIPOPService : IService
    {
        /// <summary>
        /// ficheGUID is typed Int32?, not Guid, unlike formulaireGUID. doublonNonAutorise defaults
        /// to false, so callers that omit it keep that setting.
        /// </summary>
        Int32 CreateInterventionFormulaireFiche(Int32 interventionId, Int32? gesteId, Guid formulaireGUID, Int32? ficheGUID, Int32? intervenantIdReference, Boolean doublonNonAutorise = false);


        Intervention[] GetInterventionBlocParPatient(List<Int32> lstPatientId, InterventionLoadSettings loadSettings, InterventionFiltrageSettings filtrageSettings, Int32 intervenantId);

        Intervention[] GetInterventionBlocParId(List<Int32> lstInterventionId, InterventionLoadSettings loadSettings, Int32 intervenantId);

        Intervention[] GetInterventionsBloc(Int32 intervenantId, Int32 patientId, String centreResponsabiliteCode);

        /// <summary>
        /// This overload adds a dateDebut–dateFin window to the otherwise identical call above.
        /// GetInterventions below follows the same pattern.
        /// </summary>
        Intervention[] GetInterventionsBloc(DateTime dateDebut, DateTime dateFin, Int32 intervenantId, Int32 patientId, String centreResponsabiliteCode);

        Geste[] GetGestes(Int32 intervenantId, String centreResponsabiliteCode);

        Geste[] GetGestesByIds(List<Int32> typeIds, Int32 intervenantId);

        CroIntervention[] GetInterventions(Int32 intervenantId, Int32 patientId, String centreResponsabiliteCode);

        CroIntervention[] GetInterventions(DateTime dateDebut, DateTime dateFin, Int32 intervenantId, Int32 patientId, String centreResponsabiliteCode);

        CroTypeIntervention[] GetTypeInterventions(Int32 intervenantId, String centreResponsabiliteCode);

        CroTypeIntervention[] GetTypeInterventionsByIds(List<Int32> typeIds, Int32 intervenantId);

        /// <summary>
        /// The result is nullable; verificationDroitIntervenant is passed through with
        /// intervenantIdReference.
        /// </summary>
        Int32? UpdateInterventionPatientPret(Int32 interventionId, DateTime? heure, Boolean verificationDroitIntervenant, Int32 intervenantIdReference);

        List<InterventionV2> GetInterventionParCrV2(List<String> lstCrCode, InterventionLoadSettingsV2 loadSettings, InterventionFiltrageSettings filtrageSettings, String siteCode, Int32 intervenantIdReference, Int32 appCodeReference);

        /// <summary>
        /// This is the only V2 read without an InterventionFiltrageSettings argument; it selects
        /// interventions by id alone.
        /// </summary>
        List<InterventionV2> GetInterventionParIdV2(List<Int32> lstInterventionId, InterventionLoadSettingsV2 loadSettings, String siteCode, Int32 intervenantIdReference, Int32 appCodeReference);

        List<InterventionV2> GetInterventionParIntervenantV2(List<Int32> lstIntervenantId, List<RessourceRoleOperatoire> lstRessourceRoleOperatoire, InterventionLoadSettingsV2 loadSettings, InterventionFiltrageSettings filtrageSettings, String siteCode, Int32 intervenantIdReference, Int32 appCodeReference);

        List<InterventionV2> GetInterventionParOperateurV2(List<Int32> lstOperateurIntervenantId, InterventionLoadSettingsV2 loadSettings, InterventionFiltrageSettings filtrageSettings, String siteCode, Int32 intervenantIdReference, Int32 appCodeReference);

        List<InterventionV2> GetInterventionParPatientV2(List<Int32> lstPatientId, InterventionLoadSettingsV2 loadSettings, InterventionFiltrageSettings filtrageSettings, String siteCode, Int32 intervenantIdReference, Int32 appCodeReference);

        /// <summary>
        /// uniquementInterventionSansVenue and verificationDroitIntervenant are independent flags
        /// passed alongside venNumero.
        /// </summary>
        Int32? UpdateInterventionVenue(Int32 interventionId, String venNumero, Boolean verificationDroitIntervenant, Boolean uniquementInterventionSansVenue, String siteCode, Int32 intervenantIdReference, Int32 appCodeReference);
    }
}
