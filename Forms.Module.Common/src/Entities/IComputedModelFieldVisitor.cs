/*
 * The counterpart of IComputedModelFieldSwitch that returns nothing, with one Visit overload for
 * each of the same six computed field classes.
 */
namespace Forms.Module.Common.Entities
{
    public interface IComputedModelFieldVisitor
    {
        void Visit(ComputedIntegerModelField entity);
        void Visit(ComputedStringModelField entity);
        void Visit(ComputedRealModelField entity);
        void Visit(ComputedDateModelField entity);
        void Visit(ComputedDurationModelField entity);
        void Visit(ComputedBooleanModelField entity);
    }
}
