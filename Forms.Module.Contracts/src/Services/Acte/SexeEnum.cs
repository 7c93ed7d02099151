/*
 * Three explicit values, 0, 1 and 2, for I, H and F.
 */
namespace Forms.Module.Contracts.Services.Acte
{
    public enum SexeEnum
    {
        I = 0,
        H = 1,
        F = 2,
    }
}
