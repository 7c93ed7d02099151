/*
 * Names the fields of a form item, with implicit values counted from 0 in declaration order.
 */
namespace Forms.Module.Contracts
{
    public enum FormItemField
    {
        FicheId,
        PatientId,
        IntervenantId,
        IntervenantModifId,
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
        /// <summary>
        /// This member is value 14 and names a field; it is not the EtatValidation enum or any of
        /// its states.
        /// </summary>
        EtatValidation,
        VersionFiche,
        Annotation,
    }
}
