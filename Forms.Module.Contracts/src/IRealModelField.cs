/*
 * Decimal field with a Mandatory flag, decimal min and max, and an int Precision.
 */
namespace Forms.Module.Contracts
{
    public interface IRealModelField : IModelField
    {
        bool Mandatory { get; }
        decimal MinValue { get; }
        decimal MaxValue { get; }
        int Precision { get; }
    }
}
