/*
 * Declares two parallel dispatch contracts over the same 32 context expression types, listed in
 * the same order. IContextExpressionSwitch<T> yields one value of type T per node, while
 * IContextExpressionVisitor returns nothing, so any result of a walk has to be kept in the
 * implementer's own fields. Both depend on C# overload resolution, which picks the member from the
 * argument's compile-time type. A reference held as a more general type, such as object or a base
 * class, reaches none of these members without a cast or a dispatch step on the entity itself.
 */
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Adding a member here makes every implementing class fail to compile until it adds a matching
    /// Get, so a new context expression gets handled in each implementation at once. The same 32
    /// types also appear as a block in IEntitySwitch&lt;T&gt;, which is a separate interface and
    /// does not change when this one does.
    /// </summary>
    public interface IContextExpressionSwitch<T>
    {
        T Get(InPDFGenerationExpression entity);
        T Get(SessionIdExpression entity);
        T Get(SiteCodeExpression entity);
        T Get(FicheIdExpression entity);
        T Get(FicheIsNewExpression entity);
        T Get(FicheIsChildExpression entity);
        T Get(FicheParentIdExpression entity);
        T Get(FicheDateCreationExpression entity);
        T Get(FicheDateModificationExpression entity);
        T Get(PatientIdExpression entity);
        T Get(PatientFirstNameExpression entity);
        T Get(PatientLastNameExpression entity);
        T Get(PatientBirthdateExpression entity);
        T Get(PatientSexeExpression entity);
        T Get(PatientSituationExpression entity);
        T Get(PatientIppExpression entity);
        T Get(UserIdExpression entity);
        T Get(UserFirstNameExpression entity);
        T Get(UserLastNameExpression entity);
        T Get(UserCompleteNameExpression entity);
        T Get(UserTitleExpression entity);
        T Get(UserFavoriteExpression entity);
        T Get(ResponsabilityCenterCodeExpression entity);
        T Get(ResponsabilityCenterNameExpression entity);
        T Get(CurrentDateExpression entity);
        T Get(CurrentDateTimeExpression entity);
        T Get(CurrentTimeExpression entity);
        T Get(InsertIndexExpression entity);
        T Get(DialogModeExpression entity);
        T Get(UploadedFileNameExpression entity);
        T Get(FormulaireSelectionParametrageIsVisibleExpression entity);
        T Get(DocumentSelectionIdExpression entity);
    }

    /// <summary>
    /// Mirrors the switch member for member. An implementer of one interface gains nothing from the
    /// other, so a type added to only one of them leaves the other unable to dispatch it.
    /// </summary>
    public interface IContextExpressionVisitor
    {
        void Visit(InPDFGenerationExpression entity);
        void Visit(SessionIdExpression entity);
        void Visit(SiteCodeExpression entity);
        void Visit(FicheIdExpression entity);
        void Visit(FicheIsNewExpression entity);
        void Visit(FicheIsChildExpression entity);
        void Visit(FicheParentIdExpression entity);
        void Visit(FicheDateCreationExpression entity);
        void Visit(FicheDateModificationExpression entity);
        void Visit(PatientIdExpression entity);
        void Visit(PatientFirstNameExpression entity);
        void Visit(PatientLastNameExpression entity);
        void Visit(PatientBirthdateExpression entity);
        void Visit(PatientSexeExpression entity);
        void Visit(PatientSituationExpression entity);
        void Visit(PatientIppExpression entity);
        void Visit(UserIdExpression entity);
        void Visit(UserFirstNameExpression entity);
        void Visit(UserLastNameExpression entity);
        void Visit(UserCompleteNameExpression entity);
        void Visit(UserTitleExpression entity);
        void Visit(UserFavoriteExpression entity);
        void Visit(ResponsabilityCenterCodeExpression entity);
        void Visit(ResponsabilityCenterNameExpression entity);
        void Visit(CurrentDateExpression entity);
        void Visit(CurrentDateTimeExpression entity);
        void Visit(CurrentTimeExpression entity);
        void Visit(InsertIndexExpression entity);
        void Visit(DialogModeExpression entity);
        void Visit(UploadedFileNameExpression entity);
        void Visit(FormulaireSelectionParametrageIsVisibleExpression entity);
        void Visit(DocumentSelectionIdExpression entity);
    }
}
