/*
 * Defines the numeric codes used by the IPOP contract for intervenant roles, intervention status,
 * resource roles and types, and information items. Most members carry explicit values that are
 * sometimes non-contiguous, so a member's number cannot be inferred from its position. A new
 * member must not reuse an existing value.
 */
namespace Forms.Module.Contracts.Services.IPOP
{
    /// <summary>
    /// Indetermine = 0 is the default for an unassigned field.
    /// </summary>
    public enum IntervenantType
    {
        Indetermine = 0,

        Chirurgien = 1,

        Anesthesiste = 2,

        IBODE = 3,

        IDE = 4,

        IADE = 5,

        ASDE = 6,

        ManipRadio = 7,

        SageFemme = 8,

        Brancardier = 9,

        Materiel = 10,

        CadreDeBloc = 11,

        Interne = 12,

        Externe = 13,

        ASH = 14,

        Cardiologue = 15,

        Endoscopiste = 16,

        Neurologue = 17,

        Radiologue = 18,

        Physicien = 19,

        Informaticien = 20,

        Autre = 21,

        Dentiste = 22,

        GastroEnterologue = 23,

        Nephrologue = 24,

        Pediatre = 25,
    }

    /// <summary>
    /// An uninitialised status reads as Inconnu (0).
    /// </summary>
    public enum InterventionStatut
    {
        Inconnu = 0,
        ListeAttente = 1,
        Planifie = 2,
        Programme = 3,
        EnCours = 4,
        Realise = 5,
        Interrompu = 6,
        Supprime = 7,
        Cloture = 8,
    }

    /// <summary>
    /// OperateurResponsable's value 3 equals Responsable (1) OR Operateur (2). The enum has no
    /// Flags attribute, so compare it as a distinct value.
    /// </summary>
    public enum RessourceRoleOperatoire
    {
        Aucun = 0,
        Responsable = 1,
        Operateur = 2,
        OperateurResponsable = 3,
        AideOperateur = 4,
    }

    public enum RessourceSousType
    {
        Aucun = 0,
        IBODEInstrumentiste = 1,
        IBODECirculante = 2
    }

    /// <summary>
    /// This enum names the same roles as IntervenantType with different numbers. For example,
    /// Anesthesiste is 6 here and 2 there, and Materiel is 100 here and 10 there. Casting one enum
    /// to the other by number therefore changes the role: IntervenantType.Anesthesiste (2) would
    /// become RessourceType.Cardiologue. Map by name instead. No member holds 18.
    /// </summary>
    public enum RessourceType
    {
        Indetermine = 0,
        Chirurgien = 1,
        Cardiologue = 2,
        Endoscopiste = 3,
        Neurologue = 4,
        Radiologue = 5,
        Anesthesiste = 6,
        Interne = 7,
        Externe = 8,
        SageFemme = 9,
        CadreDeBloc = 10,
        IBODE = 11,
        IDE = 12,
        IADE = 13,
        ASDE = 14,
        ASH = 15,
        ManipRadio = 16,
        Brancardier = 17,
        Physicien = 19,
        Informaticien = 20,
        Autre = 21,
        Dentiste = 22,
        GastroEnterologue = 23,
        Nephrologue = 24,
        Pediatre = 25,
        Materiel = 100
    }

    /// <summary>
    /// This enum is byte-backed, and its default is Incorrect (0).
    /// </summary>
    public enum RessourceTypeCategorie : byte
    {
        Incorrect = 0,
        Intervenant = 1,
        Materiel = 2
    }

    /// <summary>
    /// No member holds 0, so default(InformationNiveau) is not a named level.
    /// </summary>
    public enum InformationNiveau
    {
        Intervention = 1,
        Geste = 2
    }

    public enum InformationValidation
    {
        NonNecessaire = 0,
        Validee = 1,
        NonValidee = 2
    }

    /// <summary>
    /// The numbering has gaps; for example, 10, 17 and 18 are absent.
    /// </summary>
    public enum InformationType
    {
        Anesthesie = 3,
        Position = 4,
        Oeil = 5,
        Cote = 6,
        ClasseSepticite = 7,
        ClasseASA = 8,
        VoieDAbord = 9,
        TypeArrivee = 11,
        DateHeureArrivee = 12,
        RisquePrionPatient = 13,
        Secteur = 14,
        RisquePatient = 15,
        Sortie = 16,
        TypeDeFermeture = 19,
        DateCSARE = 20,
        TextePerso1 = 22,
        TextePerso2 = 23,
        TextePerso3 = 24,
        ReferentielPerso1 = 25,
        ReferentielPerso2 = 26,
        ReferentielPerso3 = 27,
        BooleenPerso1 = 28,
        BooleenPerso2 = 29,
        BooleenPerso3 = 30,
        CSARE = 31,
        Invalidite = 32,
        UfHospitalisation = 45,
        NumDossier = 46,
        Pansement = 47,
        ActeRisquePrion = 49,
        DPS = 50,
        TextePerso4 = 51,
        TextePerso5 = 52,
        ReferentielPerso4 = 53,
        ReferentielPerso5 = 54,
        BooleenPerso4 = 55,
        BooleenPerso5 = 56,
        TextePersoGeste1 = 57,
        TextePersoGeste2 = 58,
        TextePersoGeste3 = 59,
        TextePersoGeste4 = 60,
        TextePersoGeste5 = 61,
        RefentielPersoGeste1 = 62,
        RefentielPersoGeste2 = 63,
        RefentielPersoGeste3 = 64,
        RefentielPersoGeste4 = 65,
        RefentielPersoGeste5 = 66,
        BooleenPersoGeste1 = 67,
        BooleenPersoGeste2 = 68,
        BooleenPersoGeste3 = 69,
        BooleenPersoGeste4 = 70,
        BooleenPersoGeste5 = 71,
        Localisation = 72,
        UfRealisation = 73,
        PatientPret = 74,
        HeureDecision = 75,
    }
}
