/*
 * Form right levels; AucunDroitFormulaire, value 0, is the default. IModuleHost returns this type
 * as nullable, so null stays distinct from it.
 */
namespace Forms.Module.Contracts
{
    public enum TypeDroitApplicatifFormulaire
    {
        AucunDroitFormulaire,
        LectureFormulaire,
        CreationModificationFormulaire,
        PouvoirFormulaire,
        ModificationFormulaire
    } 
}
