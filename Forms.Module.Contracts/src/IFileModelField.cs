namespace Forms.Module.Contracts
{
    /// <summary>
    /// A field whose value is a file; a marker with no members.
    /// </summary>
    public interface IFileModelField : IModelField
    {
    }
}
