using Forms.Module.Contracts.Services.IPOP;
using System;
using System.Collections.Generic;

namespace Forms.Module.Common.API
{
    /// <summary>
    /// Surgical intervention facade. Most calls add the edition context's user id, and several add
    /// its patient, responsibility centre or site.
    /// </summary>
    public sealed class IPOPService : ModuleAPIService
    {
        public IPOPService(ModuleAPI moduleAPI)
            : base(moduleAPI)
        {
        }

        #region Exemple d'utilisation IPOP
        /// <summary>
        /// Créer une intervention formulaire fiche
        /// </summary>
        /// <param name="interventionId"></param>
        /// <param name="gesteId"></param>
        /// <param name="formulaireGUID"></param>
        /// <param name="ficheGUID">Si l'assistant n'a pas démarré la fiche </param>
        /// <param name="intervenantIdReference"></param>
        /// <returns></returns>
        public int CreateInterventionFormulaireFiche(int interventionId, int? gesteId, Guid formulaireGUID, int? ficheGUID, int? intervenantIdReference, bool doublonNonAutorise = false)
        {
            return GetService<IIPOPService>().CreateInterventionFormulaireFiche(interventionId, gesteId, formulaireGUID,
                ficheGUID, intervenantIdReference, doublonNonAutorise);
        }
        #endregion 

        #region Liste d'intervention
        /// <summary>
        /// Obtenir la liste d'intervention par patient (version V1)
        /// </summary>
        public Intervention[] GetInterventionBlocParPatient(List<int> lstPatientId, InterventionLoadSettings loadSettings, InterventionFiltrageSettings filtrageSettings)
		{
			// The user id comes from the edition context, not from a parameter.
			return GetService<IIPOPService>().GetInterventionBlocParPatient(lstPatientId, loadSettings, filtrageSettings, EditionContext.ContextData.UserId);
		}
		/// <summary>
		/// Permet de récupérer les interventions IPOP par ID (version V1)
		/// </summary>
		public Intervention[] GetInterventionBlocParId(List<int> lstInterventionId, InterventionLoadSettings loadSettings)
		{
			return GetService<IIPOPService>().GetInterventionBlocParId(lstInterventionId, loadSettings, EditionContext.ContextData.UserId);
		}
		/// <summary>
		/// Récupération des interventions
		/// </summary>
		public Intervention[] GetInterventionsBloc()
		{
			// Uses the current context's user, patient and responsibility centre. The overloads
			// below replace the patient and/or add a date range.
			return GetService<IIPOPService>().GetInterventionsBloc(EditionContext.ContextData.UserId, EditionContext.ContextData.PatientId, EditionContext.ContextData.ResponsabilityCenterCode);
		}

		/// <summary>
		/// Récupération des interventions
		/// </summary>
		/// <param name="patientId">Identifiant du patient</param>
		public Intervention[] GetInterventionsBloc(int patientId)
		{
			// Same as the parameterless overload, but for the given patient; user and
			// responsibility centre still come from the context.
			return GetService<IIPOPService>().GetInterventionsBloc(EditionContext.ContextData.UserId, patientId, EditionContext.ContextData.ResponsabilityCenterCode);
		}

		/// <summary>
		/// Récupération des interventions
		/// </summary>
		/// <param name="dateDebut">Date de début de recherche</param>
		/// <param name="dateFin">Date de fin de recherche</param>
		public Intervention[] GetInterventionsBloc(DateTime dateDebut, DateTime dateFin)
		{
			// Date-bounded search for the context patient. The bounds go to the service unchecked,
			// so reversed dates are not rejected here.
			return GetService<IIPOPService>().GetInterventionsBloc(dateDebut, dateFin, EditionContext.ContextData.UserId, EditionContext.ContextData.PatientId, EditionContext.ContextData.ResponsabilityCenterCode);
		}

		/// <summary>
		/// Récupération des interventions
		/// </summary>
		/// <param name="dateDebut">Date de début de recherche</param>
		/// <param name="dateFin">Date de fin de recherche</param>
		/// <param name="patientId">Identifiant du patient</param>
		public Intervention[] GetInterventionsBloc(DateTime dateDebut, DateTime dateFin, int patientId)
		{
			// Date-bounded search for an explicit patient, with the user and responsibility centre
			// taken from the context.
			return GetService<IIPOPService>().GetInterventionsBloc(dateDebut, dateFin, EditionContext.ContextData.UserId, patientId, EditionContext.ContextData.ResponsabilityCenterCode);
		}

		/// <summary>
		/// Récupération de la liste des gestes
		/// </summary>
		public Geste[] GetGestes()
		{
			// The list of surgical acts is scoped to the context user and responsibility centre.
			return GetService<IIPOPService>().GetGestes(EditionContext.ContextData.UserId, EditionContext.ContextData.ResponsabilityCenterCode);
		}

		/// <summary>
		/// Récupération de la liste des gestes
		/// </summary>
		public Geste[] GetGestesByIds(List<int> typeIds)
		{
			// Only the context user is added here; there is no responsibility centre filter.
			return GetService<IIPOPService>().GetGestesByIds(typeIds, EditionContext.ContextData.UserId);
		}
        #endregion 

        #region Mise à jour d'intervention
        /// <summary>
        /// Mettre à jour une intervention par son ID avec l'heure prévise pour la patient a son arrivée
        /// </summary>
        /// <param name="interventionId">ID de l'intervention</param>
        /// <param name="heure">heure prévise pour la patient a son arrivée</param>
        /// <param name="verificationDroitIntervenant">Appliquer la verification des droits intervenant (Seul l'opérateur peut etre modifier)</param>
        /// <returns>Retourne l'ID de l'intervention</returns>
        /// <param name="intervenantIdReference">Identifiant (Référence interne) de l'intervenant</param>
        public int? UpdateInterventionPatientPret(int interventionId, DateTime? heure, bool verificationDroitIntervenant, int intervenantIdReference)
		{
			// The service always receives the edition context's UserId as the acting practitioner.
			return GetService<IIPOPService>().UpdateInterventionPatientPret(interventionId, heure, verificationDroitIntervenant, EditionContext.ContextData.UserId);
		}

		/// <summary>
		/// Permet de récupérer les interventions avec liste de CR V2
		/// </summary>
		/// <param name="lstCrCode">Liste des codes des centres de responsabilité</param>
		/// <param name="loadSettings">Options de chargements</param>
		/// <param name="filtrageSettings">Condition de filtrage</param>
		/// <param name="appCodeReference">Identifiant (Référence interne) de l'application (Opix, Afico etc.)</param>
		/// <returns>Retourne la liste des interventions</returns>
		public List<InterventionV2> GetInterventionParCrV2(List<string> lstCrCode, InterventionLoadSettingsV2 loadSettings, InterventionFiltrageSettings filtrageSettings, int appCodeReference)
		{
			// V2 calls add both the context SiteCode and UserId, plus the caller-supplied
			// application code.
			return GetService<IIPOPService>().GetInterventionParCrV2(lstCrCode, loadSettings, filtrageSettings, EditionContext.ContextData.SiteCode, EditionContext.ContextData.UserId, appCodeReference);
		}

		/// <summary>
		/// Permet de récupérer les interventions avec liste d'ID V2
		/// </summary>
		/// <param name="lstInterventionId">Liste des identifiants des interventions</param>
		/// <param name="loadSettings">Options de chargements</param>
		/// <param name="intervenantIdReference">Identifiant (Référence interne) de l'intervenant connecté</param>
		/// <param name="appCodeReference">Identifiant (Référence interne) de l'application (Opix, Afico etc.)</param>
		/// <returns>Retourne la liste des interventions</returns>
		public List<InterventionV2> GetInterventionParIdV2(List<int> lstInterventionId, InterventionLoadSettingsV2 loadSettings, int intervenantIdReference, int appCodeReference)
		{
			// Site and user come from the edition context; the application code is forwarded from
			// the caller.
			return GetService<IIPOPService>().GetInterventionParIdV2(lstInterventionId, loadSettings, EditionContext.ContextData.SiteCode, EditionContext.ContextData.UserId, appCodeReference);
		}

		/// <summary>
		/// Permet de récupérer les interventions avec liste d'intervenant V2
		/// </summary>
		/// <param name="lstIntervenantId">Liste des identifiants des intervenants</param>
		/// <param name="lstRessourceRoleOperatoire">Liste des ressources et roles opératoires</param>
		/// <param name="loadSettings">Options de chargements</param>
		/// <param name="filtrageSettings">Condition de filtrage</param>
		/// <param name="siteCode">Code du site</param>
		/// <param name="intervenantIdReference">Intervenant en cours</param>
		/// <param name="appCodeReference">Application en cours</param>
		/// <returns>Retourne la liste des interventions</returns>
		public List<InterventionV2> GetInterventionParIntervenantV2(List<int> lstIntervenantId, List<RessourceRoleOperatoire> lstRessourceRoleOperatoire, InterventionLoadSettingsV2 loadSettings, InterventionFiltrageSettings filtrageSettings, string siteCode, int intervenantIdReference, int appCodeReference)
		{
			// The site and practitioner sent to the service are the context SiteCode and UserId.
			return GetService<IIPOPService>().GetInterventionParIntervenantV2(lstIntervenantId, lstRessourceRoleOperatoire, loadSettings, filtrageSettings, EditionContext.ContextData.SiteCode, EditionContext.ContextData.UserId, appCodeReference);
		}

		/// <summary>
		/// Permet de récupérer les interventions IPOP par liste d'opérateurs V2
		/// </summary>
		/// <param name="lstOperateurIntervenantId">Liste des identifiants intervenants de l'opérateur principal</param>
		/// <param name="loadSettings">Options de chargements</param>
		/// <param name="filtrageSettings">Condition de filtrage</param>
		/// <param name="siteCode">Code du site</param>
		/// <param name="intervenantIdReference">Intervenant en cours</param>
		/// <param name="appCodeReference">Application en cours</param>
		/// <returns>Retourne la liste des interventions</returns>
		public List<InterventionV2> GetInterventionParOperateurV2(List<int> lstOperateurIntervenantId, InterventionLoadSettingsV2 loadSettings, InterventionFiltrageSettings filtrageSettings, string siteCode, int intervenantIdReference, int appCodeReference)
		{
			// Site and user are taken from the edition context before forwarding.
			return GetService<IIPOPService>().GetInterventionParOperateurV2(lstOperateurIntervenantId, loadSettings, filtrageSettings, EditionContext.ContextData.SiteCode, EditionContext.ContextData.UserId, appCodeReference);
		}

		/// <summary>
		/// Permet de récupérer les interventions IPOP par liste de patient V2
		/// </summary>
		/// <param name="lstPatientId">Liste des identifiants patients</param>
		/// <param name="loadSettings">Options de chargements</param>
		/// <param name="filtrageSettings">Condition de filtrage</param>
		/// <param name="siteCode">Code du site</param>
		/// <param name="intervenantIdReference">Intervenant en cours</param>
		/// <param name="appCodeReference">Application en cours</param>
		/// <returns>Retourne la liste des interventions</returns>
		public List<InterventionV2> GetInterventionParPatientV2(List<int> lstPatientId, InterventionLoadSettingsV2 loadSettings, InterventionFiltrageSettings filtrageSettings, string siteCode, int intervenantIdReference, int appCodeReference)
		{
			// Site and user are taken from the edition context; the patient list is forwarded as
			// given.
			return GetService<IIPOPService>().GetInterventionParPatientV2(lstPatientId, loadSettings, filtrageSettings, EditionContext.ContextData.SiteCode, EditionContext.ContextData.UserId, appCodeReference);
		}

		/// <summary>
		/// Mettre à jour une intervention par son ID avec le code venue
		/// </summary>
		/// <param name="interventionId">ID de l'intervention</param>
		/// <param name="venNumero">Code venue</param>
		/// <param name="verificationDroitIntervenant">Appliquer la verification des droits intervenant (Seul l'opérateur peut etre modifier)</param>
		/// <param name="uniquementInterventionSansVenue">Appliquer la modification uniquement sur les intervention ayant un ven_numero null</param>
		/// <param name="siteCode">Code site</param>
		/// <param name="intervenantIdReference">Intervenant en cours</param>
		/// <param name="appCodeReference">Application en cours</param>
		/// <returns>Retourne l'ID de l'intervention</returns>
		public int? UpdateInterventionVenue(int interventionId, string venNumero, bool verificationDroitIntervenant, bool uniquementInterventionSansVenue, string siteCode, int intervenantIdReference, int appCodeReference)
		{
			// Site and user come from the edition context. The other flags are forwarded
			// unchanged.
			return GetService<IIPOPService>().UpdateInterventionVenue(interventionId, venNumero, verificationDroitIntervenant, uniquementInterventionSansVenue, EditionContext.ContextData.SiteCode, EditionContext.ContextData.UserId, appCodeReference);
		}
		#endregion

		#region Liste d'intervention
		/// <summary>
		/// Récupération des interventions
		/// </summary>
		public CroIntervention[] GetInterventions()
		{
			// Report-side interventions (CroIntervention), using the same context scoping as
			// GetInterventionsBloc.
			return GetService<IIPOPService>().GetInterventions(EditionContext.ContextData.UserId, EditionContext.ContextData.PatientId, EditionContext.ContextData.ResponsabilityCenterCode);
		}

		/// <summary>
		/// Récupération des interventions
		/// </summary>
		/// <param name="patientId">Identifiant du patient</param>
		public CroIntervention[] GetInterventions(int patientId)
		{
			return GetService<IIPOPService>().GetInterventions(EditionContext.ContextData.UserId, patientId, EditionContext.ContextData.ResponsabilityCenterCode);
		}

		/// <summary>
		/// Récupération des interventions
		/// </summary>
		/// <param name="dateDebut">Date de début de recherche</param>
		/// <param name="dateFin">Date de fin de recherche</param>
		public CroIntervention[] GetInterventions(DateTime dateDebut, DateTime dateFin)
		{
			// The date range is forwarded unchecked, together with the context patient, user and
			// responsibility centre.
			return GetService<IIPOPService>().GetInterventions(dateDebut, dateFin, EditionContext.ContextData.UserId, EditionContext.ContextData.PatientId, EditionContext.ContextData.ResponsabilityCenterCode);
		}

		/// <summary>
		/// Récupération des interventions
		/// </summary>
		/// <param name="dateDebut">Date de début de recherche</param>
		/// <param name="dateFin">Date de fin de recherche</param>
		/// <param name="patientId">Identifiant du patient</param>
		public CroIntervention[] GetInterventions(DateTime dateDebut, DateTime dateFin, int patientId)
		{
			return GetService<IIPOPService>().GetInterventions(dateDebut, dateFin, EditionContext.ContextData.UserId, patientId, EditionContext.ContextData.ResponsabilityCenterCode);
		}

		/// <summary>
		/// Récupération de la liste des types d'intervention de CR
		/// </summary>
		public CroTypeIntervention[] GetTypeInterventions()
		{
			// Intervention types for the context responsibility centre.
			return GetService<IIPOPService>().GetTypeInterventions(EditionContext.ContextData.UserId, EditionContext.ContextData.ResponsabilityCenterCode);
		}

		/// <summary>
		/// Permet de récupérer la liste des types d'intervention de CR par liste d'Ids
		/// </summary>
		public CroTypeIntervention[] GetTypeInterventionsByIds(List<int> typeIds)
		{
			// Filtered by id list; only the context user is added.
			return GetService<IIPOPService>().GetTypeInterventionsByIds(typeIds, EditionContext.ContextData.UserId);
		}
		#endregion
	}
}
