/*
 * Status and kind values for the IPOP contracts, where in most enums the members after the first
 * take implicit numbers, each one above the previous.
 */
namespace Forms.Module.Contracts.Services.IPOP
{
    /// <summary>
    /// FR355144
    /// </summary>
    public enum CompteTextilesStatut
    {
        Inconnu = 0,
        AucunTextile,
        CompteOK,
        CompteNOK
    }

    /// <summary>
    /// FR355144
    /// </summary>
    public enum CheckListSecuritePatientStatut
    {
        /// <summary>
        /// Here Inconnu is 1, not 0, so a default value reads as Complete.
        /// </summary>
        Complete = 0,
        Inconnu,
        Partielle,
        Vierge
    }

    /// <summary>
    /// FR355144
    /// </summary>
    public enum ApplicationSource
    {
        Toutes = 0,
        Bloc,
        Ipop
    }

    /// <summary>
    /// FR355144
    /// </summary>
    public enum CommentaireType : byte
    {
        General = 0,
        Intervenants = 1,
        CompteTextiles = 2,
        Bistouris = 3,
        Clampages = 4,
        Garrots = 5,
        DemandesExamens = 6,
        DemandesImagerie = 7,
        Equipement = 8
    }

    /// <summary>
    /// FR355144
    /// </summary>
    public enum Cote
    {
        Inconnu = 0,
        Bilateral,
        Gauche,
        Droit,
        Aucun
    }

    /// <summary>
    /// FR355244
    /// </summary>
    public enum CroIntervenantType
    {
        /// <summary>
        /// No explicit values are given: Indetermine is 0 and Iade is 7, and inserting a member
        /// shifts every later number.
        /// </summary>
        Indetermine,
        ChirurgienResponsable,
        ChirurgienOperateur,
        ChirurgienAideOperateur,
        Anesthesiste,
        IbodeInstrumentiste,
        IbodeNonInstrumentiste,
        Iade
    }

    /// <summary>
    /// FR355243
    /// </summary>
    public enum CroCompteTextilesStatut
    {
        /// <summary>
        /// Same names and numbers as CompteTextilesStatut, so a cast between the two keeps its
        /// meaning while both orders stay aligned.
        /// </summary>
        Inconnu = 0,
        AucunTextile,
        CompteOK,
        CompteNOK
    }

    /// <summary>
    /// FR355243
    /// </summary>
    public enum CroCheckListSecuritePatientStatut
    {
        /// <summary>
        /// Mirrors CheckListSecuritePatientStatut number for number, with Complete as the default
        /// 0.
        /// </summary>
        Complete = 0,
        Inconnu,
        Partielle,
        Vierge
    }
}
