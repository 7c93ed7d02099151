namespace Forms.Module.Contracts
{
    /// <summary>
    /// A table field (a grid of rows and cells); a marker with no members.
    /// </summary>
    public interface ITableField : IModelField
    {
    }
}
