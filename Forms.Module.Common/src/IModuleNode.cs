/*
 * A node in a module tree that exposes only its parent.
 */
namespace Forms.Module.Common
{
    public interface IModuleNode
    {
        IModuleNode Parent { get; }
    }
}
