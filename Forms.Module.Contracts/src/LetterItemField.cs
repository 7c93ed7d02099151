/*
 * Letter item fields. Names shared with FormItemField differ in value: CentreResponsabiliteCode is
 * 3 here but 4 there.
 */
namespace Forms.Module.Contracts
{
    public enum LetterItemField
    {
        Id,
        PatientId,
        IntervenantId,
        CentreResponsabiliteCode,
        CentreResponsabiliteModificationCode,
        FicheMereId,
        DateCreation,
        DateModification,
        DateFonctionnelle,
        IntervenantFonctionnelId,
        IntervenantFonctionnel,
        Resume,
        Venue,
        EtatValidation
    }
}
