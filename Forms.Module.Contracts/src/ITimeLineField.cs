namespace Forms.Module.Contracts
{
    /// <summary>
    /// A time line field; a marker with no members.
    /// </summary>
    public interface ITimeLineField : IModelField
    {
    }
}
