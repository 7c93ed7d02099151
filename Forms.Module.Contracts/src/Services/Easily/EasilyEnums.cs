/*
 * Number-backed value sets used across the Easily service contracts, so the numbers, not only the
 * names, carry meaning wherever values are cast to or from integers. Enums marked DataContract put
 * EnumMember on each member, which lets a data contract serializer write them by member name.
 * Several enums start at 1, so their default value 0 matches no member and should be checked
 * before use.
 */
using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Easily
{
    public enum ActionDMPWord
    {
        ValiderDiffuserDMPAvecWord = 0,
        ValiderImprimerAvecWordDiffuserDMP = 1
    }

    /// <summary>
    /// Byte-backed and numbered from 1, so default(AgendaType) is 0, which no member names, and an
    /// unset value stays distinguishable from a real agenda type.
    /// </summary>
    public enum AgendaType : byte
    {
        Intervenant = 1,
        Service = 2,
        Salle = 3,
        Materiel = 4,
        Autre = 5,
        Hospitalisation = 6
    }

    public enum CategorieMoyenContact
    {
        Indeterminee = 0,
        Domicile = 1,
        Chambre = 2,
        Professionnel = 3,
        Mobile = 4,
        Vacances = 5,
        Jour = 6,
        Nuit = 7,
        Fax = 8
    }

    /// <summary>
    /// A DataContract enum only serializes members marked EnumMember, so a member added without the
    /// attribute makes serialization of that value fail, and renaming a member changes the
    /// serialized text.
    /// </summary>
    [DataContract]
    public enum EtatFacteurRisque : byte
    {
        [EnumMember]
        Oui = 1,
        [EnumMember]
        Non = 2,
        [EnumMember]
        NonRenseigne = 3,
        [EnumMember]
        Actuel = 4,
        [EnumMember]
        Sevre = 5,
        [EnumMember]
        Passe = 6
    }

    public enum EtatVenue
    {
        Indetermine = 0,
        EnCours = 1,
        Cloturee = 2,
        PreAdmission = 3
    }

    /// <summary>
    /// Only even numbers are used, so adding a Rhesus value (Negatif 0, Positif 1) lands on the
    /// matching GroupeSanguinRhesus member: B (2) plus Positif (1) gives 3, which is BPositif.
    /// </summary>
    public enum GroupeSanguin : byte
    {
        A = 0,
        B = 2,
        AB = 4,
        O = 6
    }

    /// <summary>
    /// The same arithmetic runs in reverse: value minus value % 2 gives the GroupeSanguin and value
    /// % 2 gives the Rhesus, so 5 splits into AB (4) and Positif (1).
    /// </summary>
    public enum GroupeSanguinRhesus
    {
        ANegatif = 0,
        APositif = 1,
        BNegatif = 2,
        BPositif = 3,
        ABNegatif = 4,
        ABPositif = 5,
        ONegatif = 6,
        OPositif = 7
    }

    public enum HorizontalAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2
    }

    public enum ImageFormat
    {
        Png = 0,
        Jpg = 1
    }

    public enum IntervenantLoadSettings
    {
        UniteFonctionnelleDefaut = 0,
        CentreResponsabiliteDefaut = 1,
        UfsAffectees = 2,
        CentresResponsabiliteAffectes = 3,
        Role = 4
    }

    public enum BelvotixDocumentConfidentiel
    {
        NonConfidentiel = 0,
        Confidentiel = 1,
        Ouvert = 2,
        LimiteApplication = 3,
        LimiteCR = 4,
        PriveIntervenant = 5
    }

    public enum BelvotixDocumentEtat
    {
        Succeed = 0,
        Failed = 1,
        Pending = 2
    }

    public enum BelvotixDocumentFormat
    {
        Inconnu = 0,
        Word = 1,
        PDF = 2,
        Html = 3,
        Texte = 4,
        Image = 5,
        Excel = 6,
        Audio = 7,
        Video = 8
    }

    public enum BelvotixDocumentStatutValidation
    {
        Initiale = 0,
        A_Valider = 1,
        A_Corriger = 2,
        Valide = 3
    }

    public enum ParcoursAvancement
    {
        Inconnu = 0,
        AJour = 1,
        EtapesAFaire = 2,
        EnRetard = 3
    }

    public enum Qualite
    {
        Indeterminee = 0,
        M = 1,
        Mme = 2,
        Mlle = 3
    }

    /// <summary>
    /// Numbered from 1 like RendezVousParticipantEtat and RendezVousStatut, whereas
    /// RendezVousSecteur has Inconnu at the default 0.
    /// </summary>
    public enum RendezVousNature : byte
    {
        RendezVous = 1,
        Reservation = 2,
        Indisponibilite = 3
    }

    public enum RendezVousParticipantEtat : byte
    {
        Attendu = 1,
        Present = 2,
        Absent = 3
    }

    public enum RendezVousSecteur : byte
    {
        Inconnu = 0,
        Public = 1,
        Prive = 2
    }

    /// <summary>
    /// Numbers run from 1 to 11 without gaps, so casting any byte in that range yields a named
    /// status, and 0 or 12 and above do not.
    /// </summary>
    public enum RendezVousStatut : byte
    {
        Provisoire = 1,
        Planifie = 2,
        PlanifieConfirme = 3,
        PatientNeVientPas = 4,
        EnCoursPatientArrive = 5,
        EnCoursPatientPrisEnCharge = 6,
        Realise = 7,
        NonRealise = 8,
        Suspendu = 9,
        Annule = 10,
        Supprime = 11
    }

    public enum ResultatTraitement
    {
        OK = 0,
        KO = 1,
        EXCEPTION = 2,
        NON_TRAITE = 3,
        ATTENTE_VALIDATION_GAM = 4
    }

    public enum Rhesus : byte
    {
        Negatif = 0,
        Positif = 1
    }

    public enum Sexe
    {
        Indetermine = 0,
        Homme = 1,
        Femme = 2,
        Autre = 3
    }

    public enum SituationFamille
    {
        Indeterminee = 0,
        Marie = 1,
        VieMaritale = 2,
        PACS = 3,
        Divorce = 4,
        Veuf = 5,
        Separe = 6,
        Celibataire = 7,
        EnfantACharge = 8,
        Autre = 9
    }

    public enum TiersLoadSettings
    {
        TiersCoordonnees = 0,
        Emails = 1,
        Telephones = 2,
        Patients = 3,
        CentreResponsabiliteFavoris = 4,
        Titre = 5,
        Specialite = 6,
        InclureTiersSupprime = 7
    }

    public enum Titre
    {
        Indetermine = 0,
        Professeur = 1,
        Docteur = 2,
        Interne = 3,
        Personnel = 4
    }

    /// <summary>
    /// Numbered 0 to 11 without gaps, and as a DataContract enum only these twelve members
    /// serialize, so an integer cast from outside that range fails to serialize.
    /// </summary>
    [DataContract]
    public enum TypeAntecedent
    {
        [EnumMember]
        AllergieMedicamenteuse = 0,
        [EnumMember]
        AllergieNonMedicamenteuse = 1,
        [EnumMember]
        Chirurgical = 2,
        [EnumMember]
        Familial = 3,
        [EnumMember]
        Gynecologique = 4,
        [EnumMember]
        Medical = 5,
        [EnumMember]
        RisqueBHR = 6,
        [EnumMember]
        RisqueBMR = 7,
        [EnumMember]
        RisquePrion = 8,
        [EnumMember]
        AutreRisque = 9,
        [EnumMember]
        FacteursRisque = 10,
        [EnumMember]
        StatutVaccinal = 11
    }

    public enum TypeBooleenDpc
    {
        Non = 0,
        Oui = 1,
        NonRenseigne = 2
    }

    /// <summary>
    /// Values 1 and 2 are skipped, so casting either to this type compiles but gives an unnamed
    /// value, for which Enum.IsDefined returns false.
    /// </summary>
    public enum TypeDemandeAsynchroneFiche : byte
    {
        EditionFiche = 0,
        CreationEditionFicheAuto = 3,
        NouvelleVersionValidation = 4,
        OnDemand = 5
    }

    public enum TypeDenutrition
    {
        NonCalculable = 0,
        Normal = 1,
        Denutri = 2,
        Modere = 3,
        Severe = 4
    }

    public enum TypeDictionnaireDPC
    {
        Indetermine = 0,
        Texte = 1,
        Numerique = 2,
        Booleen = 3,
        Date = 4
    }

    [DataContract]
    public enum TypeFacteurRisque : byte
    {
        [EnumMember]
        Tabac = 1,
        [EnumMember]
        Alcool = 2,
        [EnumMember]
        Toxicomanie = 3
    }

    /// <summary>
    /// A plain int enum numbered 1 to 19, so default(TypeLienParente) is 0 and matches no relation.
    /// </summary>
    public enum TypeLienParente
    {
        PetitFils = 1,
        PetiteFille = 2,
        Fils = 3,
        Fille = 4,
        Neveu = 5,
        Niece = 6,
        Frere = 7,
        Soeur = 8,
        DemiFrere = 9,
        DemieSoeur = 10,
        Cousin = 11,
        Cousine = 12,
        Pere = 13,
        Mere = 14,
        Oncle = 15,
        Tante = 16,
        GrandPere = 17,
        GrandMere = 18,
        Autre = 19
    }

    /// <summary>
    /// Unlike TypeFacteurRisque, this DataContract enum has Indefini at 0, so its default value is
    /// a named member.
    /// </summary>
    [DataContract]
    public enum TypePeriode : byte
    {
        [EnumMember]
        Indefini = 0,
        [EnumMember]
        Annee = 1,
        [EnumMember]
        Mois = 2,
        [EnumMember]
        Jour = 3
    }

    public enum TypePopulation : byte
    {
        Tous = 0,
        HommesUniquement = 1,
        FemmesUniquement = 2
    }

    /// <summary>
    /// Byte enum starting at 1, so an unset value of 0 names neither stay type.
    /// </summary>
    public enum TypeSejour : byte
    {
        Hospitalisation = 1,
        Naissance = 2
    }

    public enum TypeVenue
    {
        Indetermine = 0,
        Hospitalisation = 1,
        HospitalisationPermanente = 2,
        Consultation = 3,
        ConsultationPermanente = 4,
        Naissance = 5,
        Seance = 6
    }

    public enum VerticalAlignment
    {
        Top = 0,
        Center = 1,
        Bottom = 2
    }

    public enum WidthUnit
    {
        Percent = 0,
        Centimeters = 1
    }
}
