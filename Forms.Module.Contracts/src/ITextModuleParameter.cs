namespace Forms.Module.Contracts
{
    /// <summary>
    /// A module parameter whose value is a text.
    /// </summary>
    public interface ITextModuleParameter : IModuleParameter
    {
    }
}
