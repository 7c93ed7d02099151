/*
 * Gives form modules one entry point to the back-end operations behind IEasilyService, covering
 * patients, stays, organisational units, clinical data, consents, reference tables and document
 * tokens. Each method resolves the interface through the inherited GetService call and forwards
 * its arguments, returning whatever the service returns without any transformation. Many overloads
 * leave out the user, patient, responsibility-centre, specialty-dossier or form identifiers and
 * read them from EditionContext.ContextData instead, so their results depend on that context being
 * filled before the call. The class has no fields of its own and looks the service up again on
 * every call.
 */
using System;
using System.Collections.Generic;
using Forms.Module.Contracts;
using Forms.Module.Contracts.Services.Easily;

namespace Forms.Module.Common.API
{
    /// <summary>
    /// Holds no state; everything it relies on comes from the base class, through GetService for
    /// the back end and EditionContext for the current user, patient and related identifiers.
    /// </summary>
    public sealed class EasilyService : ModuleAPIService
    {
        /// <summary>
        /// Only hands moduleAPI to the base class, which is where GetService and EditionContext get
        /// what they need.
        /// </summary>
        public EasilyService(ModuleAPI moduleAPI) : base(moduleAPI)
        {

        }

        /// <summary>
        /// The codes array is passed on unchanged, with no filtering of null, empty or duplicate
        /// entries here, so how those cases are handled is left to the service; the two methods
        /// below follow the same pattern.
        /// </summary>
        public List<ModeEntree> GetModesEntreeByCodes(string[] codes)
        {
            return GetService<IEasilyService>().GetModesEntreeByCodes(codes);
        }

        public List<ModeEntreePmsi> GetModesEntreePmsiByCodes(string[] codes)
        {
            return GetService<IEasilyService>().GetModesEntreePmsiByCodes(codes);
        }

        public List<ModeDestinationProvenancePmsi> GetModesDestinationOuProvenancePmsiByCodes(string[] codes)
        {
            return GetService<IEasilyService>().GetModesDestinationOuProvenancePmsiByCodes(codes);
        }

        /// <summary>
        /// Both identifiers are explicit, so no context value takes part in this lookup.
        /// </summary>
        public Mouvement[] GetMouvementsByPatientAndVenue(int patientId, int venueId)
        {
            return GetService<IEasilyService>().GetMouvementsByPatientAndVenue(patientId, venueId);
        }

        /// <summary>
        /// Same service method as the intervenantId overload below, with the current user filled
        /// in; calling this is equivalent to
        /// GetCentresResponsabilitesHabilites(EditionContext.ContextData.UserId).
        /// </summary>
        public CentreResponsabilite[] GetCentresResponsabilitesHabilites()
        {
            return GetService<IEasilyService>().GetCentresResponsabilitesHabilites(EditionContext.ContextData.UserId);
        }

        /// <summary>
        /// Use this overload to query centres for an intervenant other than the logged-in user.
        /// </summary>
        public CentreResponsabilite[] GetCentresResponsabilitesHabilites(int intervenantId)
        {
            return GetService<IEasilyService>().GetCentresResponsabilitesHabilites(intervenantId);
        }

        /// <summary>
        /// Uses the current user's id; GetCentresResponsabilitesAffectes(int) further down takes
        /// the intervenant explicitly and calls the same service method.
        /// </summary>
        public CentreResponsabilite[] GetCentresResponsabilitesAffectes()
        {
            return GetService<IEasilyService>().GetCentresResponsabilitesAffectes(EditionContext.ContextData.UserId);
        }
        /// <summary>
        /// The list of centre codes is forwarded as-is; the UF-code variant below resolves centres
        /// from UF codes instead.
        /// </summary>
        public CentreResponsabilite[] GetCentresResponsabilitesByCodes(List<string> crCodes)
        {
            return GetService<IEasilyService>().GetCentresResponsabilitesByCodes(crCodes);
        }
        public CentreResponsabilite[] GetCentresResponsabilitesByUfCodes(List<string> ufCodes)
        {
            return GetService<IEasilyService>().GetCentresResponsabilitesByUfCodes(ufCodes);
        }

        /// <summary>
        /// Takes a single centre code, unlike the list-based lookups above.
        /// </summary>
        public Etablissement[] GetEtablissementsByCentreResponsabilite(string crCode)
        {
            return GetService<IEasilyService>().GetEtablissementsByCentreResponsabilite(crCode);
        }

        /// <summary>
        /// Despite the suffix, the return type is a List rather than a Task, so the caller receives
        /// the finished result; all five criteria, including the local-establishment exclusion
        /// flag, go to the service untouched.
        /// </summary>
        public List<EtablissementTransfert> GetEtablissementParCriteresAsync(List<short> categories, string numeroDepartement,
            string codePostal, string libelleCommune, bool exclureEtablissementsLocaux)
        {
            return GetService<IEasilyService>().GetEtablissementParCriteresAsync(categories, numeroDepartement, codePostal,
                libelleCommune, exclureEtablissementsLocaux);
        }

        /// <summary>
        /// Returns a single Etablissement and forwards to the service method whose name uses the
        /// singular form; keep that mapping in mind when searching for callers.
        /// </summary>
        public Etablissement GetEtablissementsByUniteFonctionnelle(string ufCode)
        {
            return GetService<IEasilyService>().GetEtablissementByUniteFonctionnelle(ufCode);
        }

        public CentreResponsabilite[] GetCentresResponsabilitesAffectes(int intervenantId)
        {
            return GetService<IEasilyService>().GetCentresResponsabilitesAffectes(intervenantId);
        }

        /// <summary>
        /// Lookup by UF code only; no context identifier is involved.
        /// </summary>
        public Groupement GetGroupementByUniteFonctionnelle(string ufCode)
        {
            return GetService<IEasilyService>().GetGroupementByUniteFonctionnelle(ufCode);
        }
        /// <summary>
        /// Leaves the choice of loaded data to the service's own single-argument overload; the two
        /// overloads below let the caller ask for the birthplace or pass full load settings.
        /// </summary>
        public Patient GetPatientById(int idPatient)
        {
            return GetService<IEasilyService>().GetPatientById(idPatient);
        }
        public Patient GetPatientById(int idPatient, bool inclureLieuNaissance)
        {
            return GetService<IEasilyService>().GetPatientById(idPatient, inclureLieuNaissance);
        }

        public Patient GetPatientById(int idPatient, PatientLoadSettings settings)
        {
            return GetService<IEasilyService>().GetPatientById(idPatient, settings);
        }
        /// <summary>
        /// Batch counterpart of GetPatientById, with the same three choices of what gets loaded.
        /// </summary>
        public Patient[] GetPatientsByIds(int[] idPatients)
        {
            return GetService<IEasilyService>().GetPatientsByIds(idPatients);
        }

        public Patient[] GetPatientsByIds(int[] idPatients, bool inclureLieuNaissance)
        {
            return GetService<IEasilyService>().GetPatientsByIds(idPatients, inclureLieuNaissance);
        }

        public Patient[] GetPatientsByIds(int[] idPatients, PatientLoadSettings settings)
        {
            return GetService<IEasilyService>().GetPatientsByIds(idPatients, settings);
        }

        /// <summary>
        /// Because loadSettings is a params array, a caller may pass none, and the service then
        /// receives an empty array rather than null.
        /// </summary>
        public Tiers[] GetTiersByPatientId(int idPatient, bool includeDeleted, params TiersLoadSettings[] loadSettings)
        {
            return GetService<IEasilyService>().GetTiersByPatientId(idPatient, includeDeleted, loadSettings);
        }

        /// <summary>
        /// First of the DPC overloads: the user id always comes from the context, while the patient
        /// comes from the context unless a patientId is given; for example GetDPCs(code, 42)
        /// reaches the service as GetDPCs(code, currentUserId, 42).
        /// </summary>
        public DPC[] GetDPCs()
        {
            return GetService<IEasilyService>().GetDPCs(EditionContext.ContextData.UserId, EditionContext.ContextData.PatientId);
        }

        public DPC[] GetDPCs(int patientId)
        {
            return GetService<IEasilyService>().GetDPCs(EditionContext.ContextData.UserId, patientId);
        }

        /// <summary>
        /// A single code narrows the query; the array overloads below accept several codes in one
        /// call.
        /// </summary>
        public DPC[] GetDPCs(PatientContextValueType code)
        {
            return GetService<IEasilyService>().GetDPCs(code, EditionContext.ContextData.UserId, EditionContext.ContextData.PatientId);
        }

        public DPC[] GetDPCs(PatientContextValueType code, int patientId)
        {
            return GetService<IEasilyService>().GetDPCs(code, EditionContext.ContextData.UserId, patientId);
        }

        public DPC[] GetDPCs(PatientContextValueType[] codes)
        {
            return GetService<IEasilyService>().GetDPCs(codes, EditionContext.ContextData.UserId, EditionContext.ContextData.PatientId);
        }

        public DPC[] GetDPCs(PatientContextValueType[] codes, int patientId)
        {
            return GetService<IEasilyService>().GetDPCs(codes, EditionContext.ContextData.UserId, patientId);
        }

        /// <summary>
        /// Mirrors the GetDPCs family but calls GetLastDPCs, again with the user id from the
        /// context and the patient from the context unless supplied.
        /// </summary>
        public DPC[] GetLastDPCs()
        {
            return GetService<IEasilyService>().GetLastDPCs(EditionContext.ContextData.UserId, EditionContext.ContextData.PatientId);
        }

        public DPC[] GetLastDPCs(int patientId)
        {
            return GetService<IEasilyService>().GetLastDPCs(EditionContext.ContextData.UserId, patientId);
        }

        public DPC[] GetLastDPCs(PatientContextValueType code)
        {
            return GetService<IEasilyService>().GetLastDPCs(code, EditionContext.ContextData.UserId, EditionContext.ContextData.PatientId);
        }

        public DPC[] GetLastDPCs(PatientContextValueType code, int patientId)
        {
            return GetService<IEasilyService>().GetLastDPCs(code, EditionContext.ContextData.UserId, patientId);
        }

        public DPC[] GetLastDPCs(PatientContextValueType[] codes)
        {
            return GetService<IEasilyService>().GetLastDPCs(codes, EditionContext.ContextData.UserId, EditionContext.ContextData.PatientId);
        }

        /// <summary>
        /// withInactive is placed before the user id in the service call; no overload combines
        /// withInactive with an explicit patient, so this one always uses the context patient.
        /// </summary>
        public DPC[] GetLastDPCs(PatientContextValueType[] codes, bool withInactive)
        {
            return GetService<IEasilyService>().GetLastDPCs(codes, withInactive, EditionContext.ContextData.UserId, EditionContext.ContextData.PatientId);
        }

        public DPC[] GetLastDPCs(PatientContextValueType[] codes, int patientId)
        {
            return GetService<IEasilyService>().GetLastDPCs(codes, EditionContext.ContextData.UserId, patientId);
        }

        /// <summary>
        /// The patient is explicit, but the current user id is still sent alongside it; the
        /// nullable result means callers must handle the case where no value is returned.
        /// </summary>
        public decimal? GetDPC_IMC(int patientId)
        {
            return GetService<IEasilyService>().GetDPC_IMC(EditionContext.ContextData.UserId, patientId);
        }

        public double? GetDPC_SurfaceCorporelleDubois(int patientId)
        {
            return GetService<IEasilyService>().GetDPC_SurfaceCorporelleDubois(EditionContext.ContextData.UserId, patientId);
        }

        public TypeDenutrition? GetDPC_Denutrition(int patientId)
        {
            return GetService<IEasilyService>().GetDPC_Denutrition(EditionContext.ContextData.UserId, patientId);
        }

        /// <summary>
        /// Reference data with no user or patient argument.
        /// </summary>
        public List<DictionnaireDPC> GetDictionnaireDPCs()
        {
            return GetService<IEasilyService>().GetDictionnaireDPCs();
        }

        /// <summary>
        /// Passes false for the Chumlea height flag; both overloads send PatientId before UserId,
        /// which is the reverse of the DPC calls above, so keep the order when editing.
        /// </summary>
        public DPC[] RecupererDernierPoidsTaille(bool avecPoids, bool avecTaille)
        {
            return GetService<IEasilyService>().RecupererDernierPoidsTaille(avecPoids, avecTaille, false, EditionContext.ContextData.PatientId, EditionContext.ContextData.UserId);
        }

        public DPC[] RecupererDernierPoidsTaille(bool avecPoids, bool avecTaille, bool avecTailleChumlea)
        {
            return GetService<IEasilyService>().RecupererDernierPoidsTaille(avecPoids, avecTaille, avecTailleChumlea, EditionContext.ContextData.PatientId, EditionContext.ContextData.UserId);
        }

        /// <summary>
        /// Saves under the current user and patient; dateReference is forwarded as given, and the
        /// service method's name is cased SaveDPCs.
        /// </summary>
        public void SaveDpcs(List<PatientContextValue> dpcs, DateTime dateReference)
        {
            GetService<IEasilyService>().SaveDPCs(dpcs, EditionContext.ContextData.UserId, dateReference, EditionContext.ContextData.PatientId);
        }

        /// <summary>
        /// Single-centre and multi-centre UF lookups map to two distinct service methods.
        /// </summary>
        public Uf[] GetUfsByCentreResponsabilite(string crCode)
        {
            return GetService<IEasilyService>().GetUfsByCentreResponsabilite(crCode);
        }

        public Uf[] GetUfsByCentreResponsabilites(List<string> crCodes)
        {
            return GetService<IEasilyService>().GetUfsByCentreResponsabilites(crCodes);
        }

        /// <summary>
        /// Returns one Uf for a single code, while the methods below return arrays for lists of UF
        /// or discipline codes.
        /// </summary>
        public Uf GetUfByCode(string ufCode)
        {
            return GetService<IEasilyService>().GetUfByCode(ufCode);
        }

        public Uf[] GetUfsByCodes(List<string> ufCodes)
        {
            return GetService<IEasilyService>().GetUfsByCodes(ufCodes);
        }

        public Uf[] GetUfsByDisciplineCodes(List<string> disciplineCodes)
        {
            return GetService<IEasilyService>().GetUfsByDisciplineCodes(disciplineCodes);
        }

        /// <summary>
        /// A one-argument call binds to this overload, because C# prefers a candidate that needs no
        /// default argument; since both overloads pass false by default, the result is the same
        /// either way.
        /// </summary>
        public Sejour[] GetSejoursByVenue(int idVenue)
        {
            return GetService<IEasilyService>().GetSejoursByVenue(idVenue, false);
        }

        /// <summary>
        /// Only an explicit true includes deleted stays.
        /// </summary>
        public Sejour[] GetSejoursByVenue(int idVenue, bool inclureSejoursSupprimes = false)
        {
            return GetService<IEasilyService>().GetSejoursByVenue(idVenue, inclureSejoursSupprimes);
        }

        /// <summary>
        /// Uses the context patient; the overload below takes the patient explicitly, and
        /// GetVenues(string ufCode) further down selects stays by UF rather than by patient.
        /// </summary>
        public Venue[] GetVenues(TypeVenue typeVenue)
        {
            return GetService<IEasilyService>().GetVenues(typeVenue, EditionContext.ContextData.PatientId);
        }

        public Venue[] GetVenues(TypeVenue typeVenue, int patientId)
        {
            return GetService<IEasilyService>().GetVenues(typeVenue, patientId);
        }

        /// <summary>
        /// Both the id list and the number list are forwarded unchanged together with the caller's
        /// load settings.
        /// </summary>
        public List<Venue> GetVenuesByIds(List<int> listeVenueId, VenueLoadSettings settings)
        {
            return GetService<IEasilyService>().GetVenuesByIds(listeVenueId, settings);
        }

        public List<Venue> GetVenuesByListeNumero(List<string> listeNumero, VenueLoadSettings settings)
        {
            return GetService<IEasilyService>().GetVenuesByListeNumero(listeNumero, settings);
        }

        /// <summary>
        /// The same context-or-explicit patient pattern, applied to venues loaded with their stays,
        /// for a single type or for a list of types.
        /// </summary>
        public Venue[] GetVenuesWithSejours(TypeVenue typeVenue)
        {
            return GetService<IEasilyService>().GetVenuesWithSejours(typeVenue, EditionContext.ContextData.PatientId);
        }

        public Venue[] GetVenuesWithSejours(TypeVenue typeVenue, int patientId)
        {
            return GetService<IEasilyService>().GetVenuesWithSejours(typeVenue, patientId);
        }

        public Venue[] GetVenuesWithSejours(List<TypeVenue> typesVenue)
        {
            return GetService<IEasilyService>().GetVenuesWithSejours(typesVenue, EditionContext.ContextData.PatientId);
        }

        public Venue[] GetVenuesWithSejours(List<TypeVenue> typesVenue, int patientId)
        {
            return GetService<IEasilyService>().GetVenuesWithSejours(typesVenue, patientId);
        }

        /// <summary>
        /// Lookup by venue number alone, with no patient filter.
        /// </summary>
        public Venue GetVenueByNumero(string numeroVenue)
        {
            return GetService<IEasilyService>().GetVenueByNumero(numeroVenue);
        }

        /// <summary>
        /// These overloads query by UF code; none of them reads the context patient.
        /// </summary>
        public Venue[] GetVenues(string ufCode)
        {
            return GetService<IEasilyService>().GetVenues(ufCode);
        }

        public Venue[] GetVenues(string ufCode, VenueLoadSettings settings)
        {
            return GetService<IEasilyService>().GetVenues(ufCode, settings);
        }

        public Venue[] GetVenues(List<string> ufCodes, VenueLoadSettings settings)
        {
            return GetService<IEasilyService>().GetVenues(ufCodes, settings);
        }

        /// <summary>
        /// The admission interval bounds are forwarded without checking their order, so how an
        /// inverted range is treated is decided by the service.
        /// </summary>
        public Venue[] GetVenues(List<string> ufCodes, DateTime debutIntervalAdmission, DateTime finIntervalAdmission, VenueLoadSettings settings)
        {
            return GetService<IEasilyService>().GetVenues(ufCodes, debutIntervalAdmission, finIntervalAdmission, settings);
        }

        /// <summary>
        /// The search term is passed on without trimming or any length check.
        /// </summary>
        public Intervenant[] SearchIntervenant(string searchTerm)
        {
            return GetService<IEasilyService>().SearchIntervenant(searchTerm);
        }

        /// <summary>
        /// Calls the service overload that takes no load settings, whereas the params overload
        /// below always passes an array, which is empty when no includes are given.
        /// </summary>
        public Intervenant[] GetIntervenants(int[] ids)
        {
            return GetService<IEasilyService>().GetIntervenants(ids);
        }

        public Intervenant[] GetIntervenants(int[] ids, params IntervenantLoadSettings[] includes)
        {
            return GetService<IEasilyService>().GetIntervenants(ids, includes);
        }

        /// <summary>
        /// Reference lists with no context argument.
        /// </summary>
        public Role[] GetRoles()
        {
            return GetService<IEasilyService>().GetRoles();
        }

        public Specialite[] GetSpecialites()
        {
            return GetService<IEasilyService>().GetSpecialites();
        }

        /// <summary>
        /// Adds the current user, the context patient and the context responsibility-centre code;
        /// the overload below replaces only the patient.
        /// </summary>
        public Antecedent[] GetAntecedents()
        {
            return GetService<IEasilyService>().GetAntecedents(EditionContext.ContextData.UserId, EditionContext.ContextData.PatientId, EditionContext.ContextData.ResponsabilityCenterCode);
        }

        public Antecedent[] GetAntecedents(int patientId)
        {
            return GetService<IEasilyService>().GetAntecedents(EditionContext.ContextData.UserId, patientId, EditionContext.ContextData.ResponsabilityCenterCode);
        }
        /// <summary>
        /// Forwards an empty string in place of nomFlux; otherwise it behaves like the
        /// four-argument overload below.
        /// </summary>
        public void SendEmail(string[] receiverEmails, string subject, string body)
        {
            GetService<IEasilyService>().SendEmail("", receiverEmails, subject, body);
        }
        public void SendEmail(string nomFlux, string[] receiverEmails, string subject, string body)
        {
            GetService<IEasilyService>().SendEmail(nomFlux, receiverEmails, subject, body);
        }

        /// <summary>
        /// The current user id is inserted after the patient id; both the opposition flag and the
        /// request date may be null and are forwarded as-is.
        /// </summary>
        public int? SetOppositionEnvoiDonneesMemaura(int patientId, bool? opposition, DateTime? dateDemande)
        {
            return GetService<IEasilyService>().SetOppositionEnvoiDonneesMemaura(patientId, EditionContext.ContextData.UserId, opposition, dateDemande);
        }

        /// <summary>
        /// Returns the service's nullable result, whereas the method below calls a separate service
        /// method that returns a plain bool.
        /// </summary>
        public bool? GetOppositionEnvoiDonneesMemauraV2(int patientId)
        {
            return GetService<IEasilyService>().GetOppositionEnvoiDonneesMemauraV2(patientId);
        }

        public bool GetOppositionEnvoiDonneesMemaura(int patientId)
        {
            return GetService<IEasilyService>().GetOppositionEnvoiDonneesMemaura(patientId);
        }

        /// <summary>
        /// Each consent lookup also sends the current user id, whether it is keyed by consent,
        /// patient or nomenclature ids.
        /// </summary>
        public Consentement[] GetConsentementsByIds(Guid[] ids)
        {
            return GetService<IEasilyService>().GetConsentementsByIds(ids, EditionContext.ContextData.UserId);
        }

        public Consentement[] GetConsentementsByPatientIds(int[] ids)
        {
            return GetService<IEasilyService>().GetConsentementsByPatientIds(ids, EditionContext.ContextData.UserId);
        }

        public Consentement[] GetConsentementsByNomenclatureIds(Guid[] ids)
        {
            return GetService<IEasilyService>().GetConsentementsByNomenclatureIds(ids, EditionContext.ContextData.UserId);
        }

        /// <summary>
        /// includeSupprime decides whether deleted contracts are returned.
        /// </summary>
        public List<ContratObseques> GetContratsObsequesByPatientIds(List<int> patientIds, bool includeSupprime)
        {
            return GetService<IEasilyService>().GetContratsObsequesByPatientIds(patientIds, includeSupprime);
        }

        public PersonneConfiance RecupererPersonneConfianceParPatientId(int patientId)
        {
            return GetService<IEasilyService>().RecupererPersonneConfianceParPatientId(patientId);
        }

        /// <summary>
        /// The current user id is added after the patient and centre code.
        /// </summary>
        public string GetNumeroDossierPatientByCr(int idPatient, string crCode)
        {
            return GetService<IEasilyService>().GetNumeroDossierPatientByCr(idPatient, crCode, EditionContext.ContextData.UserId);
        }

        /// <summary>
        /// All four arguments, including the nullable venue id, are forwarded; no context value is
        /// used.
        /// </summary>
        public string GetPatientTraitementSortie(int idPatient, int? venueId, string crCode, bool htmlResult)
        {
            return GetService<IEasilyService>().GetPatientTraitementSortie(idPatient, venueId, crCode, htmlResult);
        }

        /// <summary>
        /// Filtering and loading settings are separate objects and both go to the service
        /// untouched.
        /// </summary>
        public List<RendezVous> GetPatientsRendezVous(List<int> idPatients, RendezVousFiltrageSettings filtrageSettings, RendezVousLoadSettings loadSettings)
        {
            return GetService<IEasilyService>().GetPatientsRendezVous(idPatients, filtrageSettings, loadSettings);
        }

        /// <summary>
        /// The author is an explicit argument and is not taken from the context, so callers must
        /// supply it even when it is the current user.
        /// </summary>
        public bool CreateFicheLiaison(int patientId, int auteurId, string titre, string contenu, List<int> destinatairesId)
        {
            return GetService<IEasilyService>().CreateFicheLiaison(patientId,auteurId,titre,contenu,destinatairesId);
        }

        public List<AlimentGeneral> GetAllAlimentsGeneraux()
        {
            return GetService<IEasilyService>().GetAllAlimentsGeneraux();
        }

        public List<Plat> GetAllPlats()
        {
            return GetService<IEasilyService>().GetAllPlats();
        }

        /// <summary>
        /// Returns a single object for the patient, unlike the food and dish lists above.
        /// </summary>
        public AversionAlimentaire GetAversionsAlimentaires(int patientId)
        {
            return GetService<IEasilyService>().GetAversionsAlimentaires(patientId);
        }

        public List<ActionResin> GetActionsReeducateursWL()
        {
            return GetService<IEasilyService>().GetActionsReeducateursWL();
        }
        /// <summary>
        /// Add returns the service's int result; update and delete below return nothing.
        /// </summary>
        public int AddPatientPersonne(int patientId, Personne personne)
        {
            return GetService<IEasilyService>().AddPatientPersonne(patientId, personne);
        }
        public void UpdatePatientPersonne(int patientId, Personne personne)
        {
            GetService<IEasilyService>().UpdatePatientPersonne(patientId, personne);
        }
        public void DeletePatientPersonne(int patientId, Personne personne)
        {
            GetService<IEasilyService>().DeletePatientPersonne(patientId, personne);
        }
        public List<Pays> GetAllPays()
        {
            return GetService<IEasilyService>().GetAllPays();
        }
        /// <summary>
        /// Country lookup by ISO 3166-1 alpha-2 code; the commune searches below take the same kind
        /// of code to scope by country.
        /// </summary>
        public Pays GetPaysByCodeIso2(string code)
        {
            return GetService<IEasilyService>().GetPaysByCodeIso2(code);
        }
        public List<Commune> RechercherCommunesParCodePostal(string codeIso2Pays, string codePostal)
        {
            return GetService<IEasilyService>().RechercherCommunesParCodePostal(codeIso2Pays, codePostal);
        }
        public List<Commune> RechercherCommunesParNom(string codeIso2Pays, string modeleRecherche)
        {
            return GetService<IEasilyService>().RechercherCommunesParNom(codeIso2Pays, modeleRecherche);
        }
        /// <summary>
        /// No arguments; the value comes entirely from the service.
        /// </summary>
        public int GetCodeApplicationDominho()
        {
            return GetService<IEasilyService>().GetCodeApplicationDominho();
        }
        public List<Unite> GetUnitesByCodes(string[] codes)
        {
            return GetService<IEasilyService>().GetUnitesByCodes(codes);
        }
        /// <summary>
        /// Fixes ignorerDateFinDroits to true, so it equals
        /// RecupererDebiteurSecuriteSociale(patientId, true).
        /// </summary>
        public DebiteursSecuriteSocial GetDebiteurSecuriteSociale(int patientId)
        {
            return GetService<IEasilyService>().RecupererDebiteurSecuriteSociale(patientId, true);
        }
        public DebiteursSecuriteSocial RecupererDebiteurSecuriteSociale(int patientId, bool ignorerDateFinDroits)
        {
            return GetService<IEasilyService>().RecupererDebiteurSecuriteSociale(patientId, ignorerDateFinDroits);
        }
        /// <summary>
        /// Resolves the debtor from a venue instead of a patient.
        /// </summary>
        public DebiteursSecuriteSocial GetDebiteurSecuriteSocialeByVenueId(int venueId)
        {
            return GetService<IEasilyService>().GetDebiteurSecuriteSocialeByVenueId(venueId);
        }
        public List<Unite> GetUnitesByIds(int[] ids)
        {
            return GetService<IEasilyService>().GetUnitesByIds(ids);
        }

        /// <summary>
        /// Serialisation is delegated to the service, so ToJson and FromJson use whatever format
        /// and settings it applies.
        /// </summary>
        public string ToJson(object obj)
        {
            return GetService<IEasilyService>().ToJson(obj);
        }

        public T FromJson<T>(string json)
        {
            return GetService<IEasilyService>().FromJson<T>(json);
        }

        /// <summary>
        /// The age bounds and population type pass straight through to each of the three
        /// growth-curve queries.
        /// </summary>
        public List<CroissancePerimetreCranien> GetCroissancePerimetreCranien(int ageMin, int ageMax, TypePopulation typePopulation)
        {
            return GetService<IEasilyService>().GetCroissancePerimetreCranien(ageMin, ageMax, typePopulation);
        }

        public List<CroissancePoidsSempe> GetCroissancePoidsSempe(int ageMin, int ageMax, TypePopulation typePopulation)
        {
            return GetService<IEasilyService>().GetCroissancePoidsSempe(ageMin, ageMax, typePopulation);
        }

        public List<CroissanceTailleSempe> GetCroissanceTailleSempe(int ageMin, int ageMax, TypePopulation typePopulation)
        {
            return GetService<IEasilyService>().GetCroissanceTailleSempe(ageMin, ageMax, typePopulation);
        }

        /// <summary>
        /// Both values are handed to the service, which produces the boolean result.
        /// </summary>
        public bool CheckLogin(string login, string mdp)
        {
            return GetService<IEasilyService>().CheckLogin(login, mdp);
        }

        /// <summary>
        /// Records the change under the current user id; rhesus may be null.
        /// </summary>
        public void UpdateGroupeSanguin(int patientId, GroupeSanguin groupeSanguin, Rhesus? rhesus, bool groupeSanguinValide)
        {
            GetService<IEasilyService>().UpdateGroupeSanguin(patientId, groupeSanguin, rhesus, groupeSanguinValide, EditionContext.ContextData.UserId);
        }

        public GroupeSanguinRhesus? GetGroupeSanguinRhesus(int patientId)
        {
            return GetService<IEasilyService>().GetGroupeSanguinRhesus(patientId);
        }

        /// <summary>
        /// Always uses the context patient; both level bounds are nullable and forwarded unchanged.
        /// </summary>
        public List<PatientLienParente> RecupererLiensParente(int? niveauMin, int? niveauMax)
        {
            return GetService<IEasilyService>().RecupererLiensParenteParPatientId(EditionContext.ContextData.PatientId, niveauMin, niveauMax);
        }

        /// <summary>
        /// Both the intervenant and the form id are explicit; the result is nullable.
        /// </summary>
        public Guid? RecupererSignatureStockageIdIntervenant(int intervenantId, int ficheId)
        {
            return GetService<IEasilyService>().RecupererSignatureStockageIdIntervenant(intervenantId, ficheId);
        }

        /// <summary>
        /// Reads DossierSpecialiteId.Value, which throws InvalidOperationException when the context
        /// has no specialty dossier, so the service call is never made in that case.
        /// </summary>
        public Guid RecupererJetonImpressionMultiple(List<ModeleImpressionMultiple> modelesImpressionsMultiples)
        {
            return GetService<IEasilyService>().RecupererJetonImpressionMultiple(modelesImpressionsMultiples, EditionContext.ContextData.UserId, EditionContext.ContextData.ResponsabilityCenterCode, EditionContext.ContextData.PatientId, EditionContext.ContextData.DossierSpecialiteId.Value);
        }

        /// <summary>
        /// IPP lookup with caller-chosen load settings.
        /// </summary>
        public Patient[] RecupererPatientsParIpps(string[] ippPatients, PatientLoadSettings loadSettings)
        {
            return GetService<IEasilyService>().RecupererPatientsParIpps(ippPatients, loadSettings);
        }

        /// <summary>
        /// Has the same DossierSpecialiteId precondition as the print token and also passes the
        /// context FicheId and the requested DMP action.
        /// </summary>
        public Guid RecupererJetonEnvoiDMPWord(List<ModeleImpressionMultiple> impressions, ActionDMPWord actionDMPWord)
        {
            return GetService<IEasilyService>().RecupererJetonEnvoiDMPWord(impressions, EditionContext.ContextData.UserId, EditionContext.ContextData.ResponsabilityCenterCode, EditionContext.ContextData.PatientId, EditionContext.ContextData.DossierSpecialiteId.Value, EditionContext.ContextData.FicheId, actionDMPWord);
        }
    }
}
