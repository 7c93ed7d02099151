/*
 * A name paired with a DataNode value.
 */
namespace Forms.Module.Contracts
{
    public interface IPair
    {
        string Name { get; }
        DataNode Value { get; }
    }
}
