/*
 * A switch that returns a value of type T for each of the six computed field classes, with one Get
 * overload per class.
 */
namespace Forms.Module.Common.Entities
{
    public interface IComputedModelFieldSwitch<T>
    {
        T Get(ComputedIntegerModelField entity);
        T Get(ComputedStringModelField entity);
        T Get(ComputedRealModelField entity);
        T Get(ComputedDateModelField entity);
        T Get(ComputedDurationModelField entity);
        T Get(ComputedBooleanModelField entity);
    }
}
