/*
 * Integer field with a Mandatory flag, int bounds and an IsUsedAsPracticianId marker.
 */
namespace Forms.Module.Contracts
{
    public interface IIntegerModelField : IModelField
    {
        bool IsUsedAsPracticianId { get; }
        bool Mandatory { get; }
        int MinValue { get; }
        int MaxValue { get; }
    }
}
