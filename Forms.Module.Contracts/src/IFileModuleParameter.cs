namespace Forms.Module.Contracts
{
    /// <summary>
    /// A module parameter whose value is a file.
    /// </summary>
    public interface IFileModuleParameter : IModuleParameter
    {
    }
}
