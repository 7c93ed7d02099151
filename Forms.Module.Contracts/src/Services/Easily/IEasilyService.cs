using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Main gateway from the forms to the Easily platform: reference data, patients, stays, DPC
    /// measurements, documents, printing and async requests. Several members are overloads, so
    /// adding a parameter to one of them can make existing calls ambiguous.
    /// </summary>
    public interface IEasilyService : IService
    {
        #region maladies rares

        /// <summary>
        /// The page number starts at 1 and each page holds at most maxElementsParPage entries. For
        /// example, page 3 with a size of 100 covers results 201 to 300. A null date leaves the
        /// reference date to the service.
        /// </summary>
        ReponseRecherchePagine<CentreMaladieRare> RechercheCentreMaladieRare(string chaine, DateTime? date = null, int page = 1, int maxElementsParPage = 100);

        CentreMaladieRare CentreMaladieRareParCode(string code, DateTime? date = null);

        /// <summary>
        /// Unlike CentreMaladieRareParCode, this takes no date and returns the latest version known
        /// for the code.
        /// </summary>
        CentreMaladieRare DernierCentreMaladieRareConnuParCode(String code);

        ReponseRecherchePagine<Gene> RechercheGenetiqueHGNC(string chaine, DateTime? date = null, int page = 1, int maxElementsParPage = 100);

        Gene GenetiqueHGNCParCodeEtTerme(string code, string terme, DateTime? date = null);

        Gene DernierGeneConnuParId(string id);

        ReponseRecherchePagine<MaladieOrphanet> RechercheOrphanet(string chaine, DateTime? date = null, int page = 1, int maxElementsParPage = 100);

        /// <summary>
        /// A single code can match several Orphanet entries, so this returns a list.
        /// </summary>
        List<MaladieOrphanet> RechercheOrphanetParCode(string code, DateTime? date = null);

        List<MaladieOrphanetComplementaire> DernieresMaladiesOrphanetComplementairesConnuesParId(int id);

        MaladieOrphanet DerniereMaladieOprhanetConnuParId(string id);

        ReponseRecherchePagine<MaladieOrphanetComplementaire> RechercheOrphanetComplementaire(string chaine, DateTime? date = null, int page = 1, int maxElementsParPage = 100);

        List<MaladieOrphanetComplementaire> RechercheOrphanetComplementaireParId(int id, DateTime? date = null);

        ReponseRecherchePagine<MedicamentOrphelin> RechercheMedicamentOrphelin(string chaine, DateTime? date = null, int page = 1, int maxElementsParPage = 100);

        MedicamentOrphelin MedicamentOrphelinParNumeroProduit(string numeroProduit, DateTime? date = null);

        ReponseRecherchePagine<SigneAssocieMaladiesRares> RechercheSigneAssocieMaladiesRares(string chaine, DateTime? date = null, int page = 1, int maxElementsParPage = 100);

        SigneAssocieMaladiesRares SigneAssocieMaladiesRaresParCode(string code, DateTime? date = null);

        #endregion

        #region GET

        List<ModeEntree> GetModesEntreeByCodes(string[] codes);

        List<ModeEntreePmsi> GetModesEntreePmsiByCodes(string[] codes);

        List<ModeDestinationProvenancePmsi> GetModesDestinationOuProvenancePmsiByCodes(string[] codes);

        CentreResponsabilite[] GetCentresResponsabilitesHabilites(int intervenantId);

        CentreResponsabilite[] GetCentresResponsabilitesAffectes(int intervenantId);

        CentreResponsabilite[] GetCentresResponsabilitesByCodes(List<string> crCodes);

        CentreResponsabilite[] GetCentresResponsabilitesByUfCodes(List<string> ufCodes);

        Etablissement[] GetEtablissementsByCentreResponsabilite(string crCode);

        /// <summary>
        /// Permet de récupérer la liste des établissements selon les critères fournis en entrée.
        /// </summary>
        /// <param name="categories">Recherche par catégorie d'établissement.</param>
        /// <param name="numeroDepartement">Recherche par numéro de département, rempli par défaut à partir du code postal.</param>
        /// <param name="codePostal">Recherche par code postal.</param>
        /// <param name="libelleCommune">Recherche par libelle de commune.</param>
        /// <param name="exclureEtablissementsLocaux">True pour exclure ceux dont le LocalOnly est renseigné à 1.</param>
        /// <returns></returns>
        List<EtablissementTransfert> GetEtablissementParCriteresAsync(List<short> categories, string numeroDepartement, string codePostal, string libelleCommune, bool exclureEtablissementsLocaux);

        Etablissement GetEtablissementByUniteFonctionnelle(string ufCode);

        Groupement GetGroupementByUniteFonctionnelle(string ufCode);

        Patient GetPatientById(int idPatient);

        /// <summary>
        /// Overload chain: the bare form, a birthplace flag, and full PatientLoadSettings. Prefer
        /// the settings form when more than the birthplace is needed.
        /// </summary>
        Patient GetPatientById(int idPatient, bool inclureLieuNaissance);

        Patient GetPatientById(int idPatient, PatientLoadSettings settings);

        Patient[] GetPatientsByIds(int[] idPatients);

        Patient[] GetPatientsByIds(int[] idPatients, bool inclureLieuNaissance);

        Patient[] GetPatientsByIds(int[] idPatients, PatientLoadSettings settings);

        /// <summary>
        /// loadSettings is a params array, so callers can pass zero or more TiersLoadSettings flags
        /// without building an array.
        /// </summary>
        Tiers[] GetTiersByPatientId(int idPatient, bool inclureDeleted, params TiersLoadSettings[] loadSettings);

        DPC[] GetDPCs(int intervenantId, int patientId);

        /// <summary>
        /// The DPC getters come in three shapes: all codes, one code, or several codes. The
        /// GetLastDPCs variants return only the latest value, and one of them also takes a
        /// withInactive flag.
        /// </summary>
        DPC[] GetDPCs(PatientContextValueType code, int intervenantId, int patientId);

        DPC[] GetDPCs(PatientContextValueType[] codes, int intervenantId, int patientId);

        DPC[] GetLastDPCs(int intervenantId, int patientId);

        DPC[] GetLastDPCs(PatientContextValueType code, int intervenantId, int patientId);

        DPC[] GetLastDPCs(PatientContextValueType[] codes, int intervenantId, int patientId);

        DPC[] GetLastDPCs(PatientContextValueType[] codes, bool withInactive, int intervenantId, int patientId);

        decimal? GetDPC_IMC(int intervenantId, int patientId);

        double? GetDPC_SurfaceCorporelleDubois(int intervenantId, int patientId);

        TypeDenutrition? GetDPC_Denutrition(int intervenantId, int patientId);

        List<DictionnaireDPC> GetDictionnaireDPCs();

        /// <summary>
        ///  Récupère la dernière valeurs de poid et/ou taille saisie
        /// </summary>
        /// <param name="intervenantId"></param>
        /// <param name="patientId"></param>
        /// <returns></returns>
        /// <remarks>FR235288</remarks>
        DPC[] RecupererDernierPoidsTaille(bool avecPoids, bool avecTaille, bool avecTailleChumlea, int patientId, int intervenantId);

        /// <summary>
        /// dateReference is the date the values are recorded against, separate from the time of the
        /// call.
        /// </summary>
        void SaveDPCs(List<PatientContextValue> DPCs, int intervenantid, DateTime dateReference, int patientId);

        Uf[] GetUfsByCentreResponsabilite(string crCode);

        Uf[] GetUfsByCentreResponsabilites(List<string> crCode);

        Uf GetUfByCode(string ufCode);

        Uf[] GetUfsByCodes(List<string> ufCodes);

        Uf[] GetUfsByDisciplineCodes(List<string> disciplineCodes);

        /// <summary>
        /// GetSejoursByVenue(int) is also declared below with an optional parameter. A call that
        /// passes only idVenue binds to this exact overload, never to the optional one.
        /// </summary>
        Sejour[] GetSejoursByVenue(int idVenue);

        /// <summary>
        /// Méthode utilisée pour récupérer tous les sejours d'un séjour.
        /// </summary>
        /// <param name="idVenue">Identifiant du séjour.</param>
        /// <param name="inclureSejoursSupprimes">Indique si les sejours supprimés sont inclus.</param>
        /// <returns>Sejours trouvés par la recherche.</returns>
        Sejour[] GetSejoursByVenue(int idVenue, bool inclureSejoursSupprimes = false);

        Venue[] GetVenues(TypeVenue typeVenue, int patientId);

        List<Venue> GetVenuesByIds(List<int> listeVenueId, VenueLoadSettings settings);

        /// <summary>
        /// Récupére les venues par la liste des numéros de venue fournie
        /// </summary>
        /// <param name="listeNumero">la liste des numéros de venue</param>
        /// <param name="settings">les paramètres de chargement de la venue</param>
        /// /// <remarks>FR330926</remarks>
        /// <returns></returns>
        List<Venue> GetVenuesByListeNumero(List<string> listeNumero, VenueLoadSettings settings);

        Venue[] GetVenuesWithSejours(TypeVenue typeVenue, int patientId);

        Venue[] GetVenuesWithSejours(List<TypeVenue> typesVenue, int patientId);

        Venue GetVenueByNumero(string numeroVenue);

        /// <summary>
        /// Uses the service's default venue load settings.
        /// </summary>
        Venue[] GetVenues(string ufCode); // avec les settings par défaut venueDefaultSettings

        Venue[] GetVenues(string ufCode, VenueLoadSettings settings);

        Venue[] GetVenues(List<string> ufCodes, VenueLoadSettings settings);

        /// <summary>
        /// Filters venues by admission dates between the two bounds, for the given UF codes.
        /// </summary>
        Venue[] GetVenues(List<string> ufCodes, DateTime debutIntervalAdmission, DateTime finIntervalAdmission, VenueLoadSettings settings);

        Mouvement[] GetMouvementsByPatientAndVenue(int patientId, int venueId);

        Intervenant[] SearchIntervenant(string searchTerm);

        Intervenant[] GetIntervenants(int[] ids);

        /// <summary>
        /// includes is a params array of IntervenantLoadSettings, so it can be omitted entirely.
        /// </summary>
        Intervenant[] GetIntervenants(int[] ids, params IntervenantLoadSettings[] includes);

        Role[] GetRoles();

        Specialite[] GetSpecialites();

        Antecedent[] GetAntecedents(int intervenantId, int patientId, string centreResponsabiliteCode);

        /// <summary>
        /// nomFlux names the mail flow. Each receiver address is a separate array entry.
        /// </summary>
        void SendEmail(string nomFlux, string[] receiverEmails, string subject, string body);

        /// <summary>
        ///Donne la première date où l'opposition de l'envoi des données vers Mémaura a été saisie
        /// </summary>
        /// <param name="patientId"></param>
        /// <remarks>FR365014</remarks>
        /// <returns>Date de demande concernant l'opposition de l'envoi des données vers Memaura</returns>
        int? SetOppositionEnvoiDonneesMemaura(int patientId, int intervenantId, bool? opposition, DateTime? dateDemande);

        /// <summary>
        ///Donne la valeur au booléen(true, false, null) d'opposition avec Mémaura pour récupérer des données
        /// </summary>
        /// <param name="patientId"></param>
        /// <remarks>FR365014</remarks>
        /// <returns>Opposition à Memaura pour récupérer des données</returns>
        bool? GetOppositionEnvoiDonneesMemauraV2(int patientId);

        /// <summary>
        ///Donne la valeur au booléen(true, false) d'opposition avec Mémaura pour récupérer des données
        /// </summary>
        /// <param name="patientId"></param>
        /// <remarks>FR365014</remarks>
        /// <returns>Opposition à Memaura pour récupérer des données</returns>
        bool GetOppositionEnvoiDonneesMemaura(int patientId);

        /// <summary>
        /// Méthode utilisée par le required GestionAllergieIntolerance pour pré - remplir les congénitales
        /// </summary>
        /// <remarks>FR365848</remarks>
        /// <param name="ids"></param>
        /// <returns>Tableau de consentements</returns>
        Consentement[] GetConsentementsByIds(Guid[] ids, int intervenantId);

        /// <summary>
        /// Méthode utilisée par le required GestionAllergieIntolerance pour pré - remplir les congénitales
        /// </summary>
        /// <remarks>FR365848</remarks>
        /// <param name="ids"></param>
        /// <returns>Tableau de consentements</returns>
        Consentement[] GetConsentementsByPatientIds(int[] ids, int intervenantId);

        /// <summary>
        /// Méthode utilisée par le required GestionAllergieIntolerance pour pré - remplir les congénitales
        /// </summary>
        /// <remarks>FR365848</remarks>
        /// <param name="ids"></param>
        /// <returns>Tableau de consentements</returns>
        Consentement[] GetConsentementsByNomenclatureIds(Guid[] ids, int intervenantId);

        /// <summary>
        /// Collecte une liste de <see cref="ContratObseques"> contrat obsèques </see> via une liste d'Ids
        /// <param name="patientsId">IDs des patients</param>
        /// <param name="includeSupprime">La tenue d'informations sur les contrats obsèques est-elle obligatoire?</param>
        /// <returns>Une liste de ContratObseques</returns>
        /// </summary>
        /// <remarks>FR350987</remarks>
        List<ContratObseques> GetContratsObsequesByPatientIds(List<int> patientsId, bool includeSupprime);

        /// <summary>
        ///Récupère une personne de confiance liée à une fiche décès.
        /// </summary>
        /// <param name="patientId"></param>
        /// <returns>Résultat de la fonction <see cref="PersonneConfiance" /></returns>
        /// <remarks>FR350102</remarks>
        PersonneConfiance RecupererPersonneConfianceParPatientId(int patientId);

        /// <summary>
        /// Récupère le numéro de dossier du patient pour un centre de responsabilité
        /// </summary>
        /// <remarks>FR332423</remarks>
        /// <param name="idPatient"></param>
        /// <param name="crCode"></param>
        /// <param name="intervenantId"></param>
        /// <returns>Le numéro de dossier du patient</returns>
        string GetNumeroDossierPatientByCr(int idPatient, string crCode, int intervenantId);

        /// <summary>
        /// htmlResult chooses HTML or plain-text output. venueId is nullable, so it can be left
        /// out.
        /// </summary>
        string GetPatientTraitementSortie(int idPatient, int? venueId, string crCode, bool htmlResult);

        /// <summary>
        /// Méthode utilisée pour récupérer des RDVs
        /// </summary>
        /// <remarks>FR351296</remarks>
        /// <param name="idPatients"></param>
        /// <param name="filtrageSettings"></param>
        /// <param name="loadSettings"></param>
        /// <returns>Résultat de la fonction <see cref="RendezVous" /></returns>
        List<RendezVous> GetPatientsRendezVous(List<int> idPatients, RendezVousFiltrageSettings filtrageSettings, RendezVousLoadSettings loadSettings);

        /// <summary>
        /// Méthode utilisée pour créer une fiche de liaison
        /// </summary>
        /// <remarks>FR343809</remarks>
        /// <remarks>FR350487</remarks>
        /// <param name="patientId"></param>
        /// <param name="auteurId"></param>
        /// <param name="titre"></param>
        /// <param name="contenu"></param>
        /// <param name="destinatairesId"></param>
        /// <returns>Résultat de la fonction <see cref="bool" /></returns>
        bool CreateFicheLiaison(int patientId, int auteurId, string titre, string contenu, List<int> destinatairesId);

        /// <summary>
        /// Méthode utilisée pour récupérer les aliments généraux (catégories d'aliments ciqual)
        /// </summary>
        /// <remarks>FR349236</remarks>
        /// <returns>Résultat de la fonction <see cref="AlimentGeneral[]"/></returns>
        List<AlimentGeneral> GetAllAlimentsGeneraux();
        /// <summary>
        /// Méthode utilisée pour obtenir la liste de plats standards
        /// </summary>
        /// <remarks>FR349236</remarks>
        /// <returns></returns>
        List<Plat> GetAllPlats();
        /// <summary>
        /// Méthode utilisée pour obtenir la liste des actions possibles par les diététiciens
        /// </summary>
        /// <remarks>FR347900</remarks>
        /// <returns>Résultat de la fonction <see cref="ActionResin[]"/></returns>
        List<ActionResin> GetActionsReeducateursWL();
        /// <summary>
        /// Méthode utilisée pour commencer le suivi des aversions alimentaires d'un patient
        /// </summary>
        /// <remarks>FR349236</remarks>
        /// <param name="patientId"></param>
        /// <returns>Résultat de la fonction <see cref="AversionAlimentaire"/></returns>
        AversionAlimentaire GetAversionsAlimentaires(int patientId);
        /// <summary>
        /// Méthode utilisée pour associer une personne au patient
        /// </summary>
        /// <remarks>FR350459</remarks>
        /// <remarks>FR350460</remarks>
        /// <param name="patientId">Identifiant du patient</param>
        /// <param name="personne">Objet Encounter de DOMINHO</param>
        /// <returns>Résultat de la fonction <see cref="int"/></returns>
        int AddPatientPersonne(int patientId, Personne personne);
        /// <summary>
        /// Méthode utilisée pour modifier une personne liée au patient
        /// </summary>
        /// <remarks>FR350459</remarks>
        /// <remarks>FR350460</remarks>
        /// <param name="patientId">Identifiant du patient</param>
        /// <param name="personne">Objet Encounter de DOMINHO</param>
        /// <returns>None</returns>
        void UpdatePatientPersonne(int patientId, Personne personne);
        /// <summary>
        /// Méthode utilisée pour retirer la liaison de la personne
        /// </summary>
        /// <remarks>FR350459</remarks>
        /// <remarks>FR350460</remarks>
        /// <param name="patientId">Identifiant du patient</param>
        /// <param name="personne">Objet Encounter de DOMINHO</param>
        /// <returns>None</returns>
        void DeletePatientPersonne(int patientId, Personne personne);

        /// <summary>
        /// FR350437, FR360336 | #5135 EMU / #5136 EMU / #5144 EMU : GetAllPays()
        /// </summary>
        /// <returns></returns>
        List<Pays> GetAllPays();

        /// <summary>
        /// FR350437, FR360336 | #5135 EMU / #5136 EMU / #5144 EMU : GetPaysByCodeIso2
        /// </summary>
        /// <param name="codeIso2"></param>
        /// <returns></returns>
        Pays GetPaysByCodeIso2(string codeIso2);

        /// <summary>
        /// FR350437, FR360336 | #5135 EMU / #5136 EMU / #5144 EMU : RechercherCommunesParCodePostal
        /// </summary>
        /// <param name="codeIso2Pays"></param>
        /// <param name="codePostal"></param>
        /// <returns></returns>
        List<Commune> RechercherCommunesParCodePostal(string codeIso2Pays, string codePostal);

        /// <summary>
        /// FR350437, FR360336 | #5135 EMU / #5136 EMU / #5144 EMU : RechercherCommunesParNom
        /// </summary>
        /// <param name="codeIso2Pays"></param>
        /// <param name="modeleRecherche"></param>
        /// <returns></returns>
        List<Commune> RechercherCommunesParNom(string codeIso2Pays, string modeleRecherche);

        /// <summary>
        /// Méthode utilisée pour récupérer la liste des unités sanitaires en fonction de leurs codes
        /// </summary>
        /// <remarks>FR332073 <see cref="Unite"/></remarks>
        /// <param name="codes">Codes des éléments à retourner, le paramètre accepte la valeur null, dans ce cas il retournera l'ensemble des entrées</param>
        /// <returns>Un tableau d'unites</returns>
        List<Unite> GetUnitesByCodes(string[] codes);

        /// <summary>
        /// Méthode utilisée pour récupérer la liste des unités sanitaires en fonction de leurs identifiants
        /// </summary>
        /// <remarks>FR332073 <see cref="Unite"/></remarks>
        /// <param name="ids">Identifiants des éléments à retourner, le paramètre accepte la valeur null, dans ce cas il retournera l'ensemble des entrées</param>
        /// <returns>Un tableau d'unites</returns>
        List<Unite> GetUnitesByIds(int[] ids);

        /// <remarks>FR361303</remarks>
        ///<summary>
        /// Fonction permettant de récupérer le débiteur de sécurité sociale valide sur une période donnée
        ///</summary>
        ///<param name="patientId">Identifiant du patient</param>
        /// <returns>Un objet tableau d'un ou plusieurs débiteurs </returns>
        DebiteursSecuriteSocial GetDebiteurSecuriteSociale(int patientId);

        /// <remarks>FR361303</remarks>
        ///<summary>
        /// Fonction permettant de récupérer le débiteur de sécurité sociale valide sur une période donnée
        ///</summary>
        ///<param name="patientId">Identifiant du patient</param>
        ///<param name="ignorerDateFinDroits">Ignorer la date de fin de droits</param>
        /// <returns>Un objet tableau d'un ou plusieurs débiteurs </returns>
        DebiteursSecuriteSocial RecupererDebiteurSecuriteSociale(int patientId, bool ignorerDateFinDroits);

        /// <remarks>FR361303</remarks>
        ///<summary>
        /// Fonction permettant de récupérer le débiteur de sécurité sociale valide sur une période donnée
        ///</summary>
        ///<param name="venueId">Identifiant de la venue</param>
        /// <returns>Un objet tableau d'un ou plusieurs débiteurs </returns>
        DebiteursSecuriteSocial GetDebiteurSecuriteSocialeByVenueId(int venueId);

        /// <remarks>FR336402</remarks>
        ///<summary>
        /// Fonction permettant de récupérer le code de l'application DOMINHO en fonction du code du CR où l'on est connecté
        ///</summary>
        /// <returns> Un entier correspondant au code de l'application Dominho</returns>
        int GetCodeApplicationDominho();

        ///<summary>
        /// Méthode utilisée pour convertir un objet C# en Json
        ///</summary>
        /// <returns> string</returns>
        /// <remarks>FR336401</remarks>
        string ToJson(object obj);

        ///<summary>
        /// Méthode utilisée pour convertir un json en objet C#
        ///</summary>
        /// <returns> T</returns>
        /// <remarks>FR336401</remarks>
        T FromJson<T>(string json);

        /// <summary>
        /// Méthode utilisée pour générer un numéro de demande Hygen
        ///</summary>
        /// <remarks>FR363794</remarks>
        /// <param name="idFiche">Identifiant de la fiche</param>
        /// <returns> string</returns>
        string GenererNumeroDemandeHygen(int idFiche);

        /// <summary>
        /// Méthode utilisée pour générer un numéro de demande Immucare
        ///</summary>
        /// <remarks>FR363795</remarks>
        /// <param name="idFiche">Identifiant de la fiche</param>
        /// <returns> string</returns>
        string GenererNumeroDemandeImmucare(int idFiche);
        #region Courbe de croissance

        /// <summary>
        /// Collecte la liste des données historiques de périmère crânien via l'ages et le sexe.
        /// </summary>
        /// <param name="ageMin">L'âge minimum de l'enfant en mois</param>
        /// <param name="ageMax">L'âge maximum de l'enfant en mois</param>
        /// <param name="typePopulation">Détermine le sexe de l'enfant</param>
        /// <returns></returns>
        /// <remarks>FR361991</remarks>
        List<CroissancePerimetreCranien> GetCroissancePerimetreCranien(int ageMin, int ageMax, TypePopulation typePopulation);

        /// <summary>
        /// Collecte la liste des données historiques du poids via l'ages et le sexe.
        /// </summary>
        /// <param name="ageMin">L'âge minimum de l'enfant en mois</param>
        /// <param name="ageMax">L'âge maximum de l'enfant en mois</param>
        /// <param name="typePopulation">Détermine le sexe de l'enfant</param>
        /// <returns></returns>
        /// <remarks>FR361991</remarks>
        List<CroissancePoidsSempe> GetCroissancePoidsSempe(int ageMin, int ageMax, TypePopulation typePopulation);

        /// <summary>
        /// Collecte la liste des données historiques de taille via l'ages et le sexe.
        /// </summary>
        /// <param name="ageMin">L'âge minimum de l'enfant en mois</param>
        /// <param name="ageMax">L'âge maximum de l'enfant en mois</param>
        /// <param name="typePopulation">Détermine le sexe de l'enfant</param>
        /// <returns></returns>
        /// <remarks>FR361991</remarks>
        List<CroissanceTailleSempe> GetCroissanceTailleSempe(int ageMin, int ageMax, TypePopulation typePopulation);

        #endregion Courbe de croissance

        /// <summary>
        ///  Retourne vrai ou faux pour vérifier si un utilisateur peut avoir accès aux outils Easily
        /// </summary>
        /// <param name="login"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        /// <remarks>FR343441</remarks>
        bool CheckLogin(string login, string password);

        /// <summary>
        /// Retourne le type de fiche demandé en item ou en lettre
        /// Item = 0
        /// Lettre = 1
        /// </summary>
        /// <param name="ficheId"></param>
        /// <param name="isLetter"></param>
        /// <returns></returns>
        /// <remarks>FR365644</remarks>
        int? GetVersionFiche(int ficheId, bool isLetter);

        /// <summary>
        /// Retourne le groupe sanguin et le rhesus s'ils sont renseignés avec cet ordre de priorité:
        /// 
        ///    P1: date de validation du groupe sanguin la plus récente
        ///    P2: date de création du groupe Sanguin la plus récente
        /// </summary>
        /// <param name="patientId"></param>
        /// <returns></returns>
        /// <remarks>FR319526</remarks>
        /// <remarks>FR345879</remarks>
        GroupeSanguinRhesus? GetGroupeSanguinRhesus(int patientId);

        /// <summary>
        /// /!\ Méthode temporaire en attendant la création du service des Patients /!\
        /// 
        /// Permet de modifier le groupe sanguin et le rhesus du patient s'ils sont renseignés.
        ///  /!\ Le nom des paramètres est trompeur car la méthode de mise à jour dans Easily est en appel par référence. /!\
        /// </summary>
        /// <param name="patientId"></param>
        /// <param name="groupeSanguin"></param>
        /// <param name="rhesus"></param>
        /// <remarks>FR345879</remarks>
        /// <param name="groupeSanguinValide"></param>
        /// <param name="intervenantId"></param>
        void UpdateGroupeSanguin(int patientId, GroupeSanguin groupeSanguin, Rhesus? rhesus, bool groupeSanguinValide, int? intervenantId);

        /// <summary>
        /// Recupere les liens de parenté (pères, mères, frère, soeurs, ...) d'un patient
        /// </summary>
        /// <param name="patientId"></param>
        /// <param name="niveauMin"></param>
        /// <param name="niveauMax"></param>
        /// <returns></returns>
        /// <remarks>FR345024</remarks>
        List<PatientLienParente> RecupererLiensParenteParPatientId(int patientId, int? niveauMin, int? niveauMax);

        /// <summary>
        /// Permet de transmettre une demande asynchrone pour une fiche
        /// </summary>
        /// <param name="intervenantId"></param>
        /// <param name="ficheId"></param>
        /// <param name="typeDemandeAsynchrone"></param>
        /// <returns></returns>
        /// <remarks>FR342695</remarks>
        bool DemandeAsynchroneFiche(int intervenantId, int ficheId, TypeDemandeAsynchroneFiche typeDemandeAsynchrone);

        /// <summary>
        /// Permet de transmettre une demande asynchrone pour un fichier
        /// </summary>
        /// <param name="intervenantId"></param>
        /// <param name="cheminDestinationFichier"></param>
        /// <param name="fichier"></param>
        /// <returns></returns>
        /// <remarks>FR342695</remarks>
        bool DemandeAsynchroneFichier(int intervenantId, string cheminDestinationFichier, byte[] fichier);

        /// <summary>
        /// Permet de transmettre une demande asynchrone pour un fichier
        /// </summary>
        /// <param name="intervenantId"></param>
        /// <param name="cheminDestinationFichier"></param>
        /// <param name="fichier"></param>
        /// <returns></returns>
        /// <remarks>FR352395 « AsyncFormDocumentFilesService », « AsyncService », « User », « BackgroundConversionSession », « ImportedDocumentHistorizationService »</remarks>
        bool DemandeAsynchroneFichier(int intervenantId, string cheminDestinationFichier, string fichier);

        /// <summary>
        /// Méthode permettant de récupérer l'id de signature sur le stockage
        /// </summary>
        /// <param name="intervenantId"></param>
        /// <param name="ficheId"></param>
        /// <returns></returns>
        /// <remarks>FR358119</remarks>
        Guid? RecupererSignatureStockageIdIntervenant(int intervenantId, int ficheId);

        /// <summary>
        /// Méthode utilisée pour récupérer le jeton permettant l'impression multiple ultérieure de multiples impressions Easily.
        /// </summary>
        /// <remarks>FR351922, FR365863</remarks> 
        /// <param name="impressions"></param>
        /// <param name="intervenantId"></param>
        /// <param name="crCode"></param>
        /// <param name="patientId"></param>
        /// <param name="dossierSpecialiteId"></param>
        /// <returns>Requête d'impression</returns>
        Guid RecupererJetonImpressionMultiple(List<ModeleImpressionMultiple> impressions, int intervenantId, string crCode, int patientId, Guid dossierSpecialiteId);

        /// <summary>
        /// Fonction permettant d'appeller le service Messaging afin de récupérer l'image stockée dans la table Document de la BDD Easily
        /// </summary>
        /// <param name="modeleId"></param>
        /// <param name="centreResponsabilite"></param>
        /// <param name="patientId"></param>
        /// <param name="intervenantId"></param>
        /// <returns> byte[] </returns>
        /// <remarks>FR351844</remarks>
        byte[] GenererFichier(Guid modeleId, string centreResponsabilite, int patientId, int intervenantId, int intervenantFonctionnelId);

        /// <summary>
        /// Fonction permettant d'appeller le service Stockage afin de récupérer l'id du spécimen dans la table
        /// </summary>
        /// <param name="fichier"></param>
        /// <returns> Guid? </returns>
        /// <remarks>FR357927</remarks>
        Guid? EnvoyerFichierVersFicheFichier(byte[] fichier, string nomFichier, string extension, int ficheId);

        /// <summary>
        /// Méthode utilisée pour récupérer des patients par IPP
        /// </summary>
        /// <param name="ippPatients"></param>
        /// <param name="loadSettings"></param>
        /// <returns>Résultat de la fonction <see cref="Patient[]" /></returns>
        /// <remarks>FR354454</remarks>
        Patient[] RecupererPatientsParIpps(string[] ippPatients, PatientLoadSettings loadSettings);

        /// <summary>
        /// Fonction permettant d'appeler le service Stockage, de stocker le document dans la table Document pour archivage
        /// et d'envoyer un message dans le QService de la fiche Belvotix_Document pour que le QService aille chercher le document dans ce QService
        /// </summary>
        /// FR354817, FR354829, FR354830
        /// <param name="fichier"></param>
        /// <param name="nomFichier"></param>
        /// <param name="extension"></param>
        /// <param name="ficheId"></param>
        /// <param name="documentId"></param>
        /// <param name="patientId"></param>
        /// <param name="crCode"></param>
        /// <param name="responsableId"></param>
        /// <returns></returns>
        Guid? EnvoyerFichierVersFicheFichierEtBelvotix(byte[] fichier, string nomFichier, string extension, int ficheId, Guid documentId, int patientId, string crCode, int responsableId);
        /// <summary>
        /// Same pattern as RecupererJetonImpressionMultiple, plus a form id and the DMP/Word action
        /// to perform. The returned Guid is a token to use later.
        /// </summary>
        Guid RecupererJetonEnvoiDMPWord(List<ModeleImpressionMultiple> modeleImpressionMultiples, int intervenantId, string crCode, int patientId, Guid dossierSpecialiteId, int ficheId, ActionDMPWord actionDMPWord);

        #endregion

    }
}
