namespace Forms.Module.Contracts
{
    /// <summary>
    /// A module parameter whose value is a form selection.
    /// </summary>
    public interface IFormSelectionModuleParameter : IModuleParameter
    {
    }
}
