/*
 * Marks an entity that reports through IsIgnored whether it is ignored.
 */
namespace Forms.Module.Contracts
{
    public interface IIgnorableEntity
    {
        bool IsIgnored { get; }
    }
}
