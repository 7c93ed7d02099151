/*
 * Walks up the Parent chain, starting above the node itself, and returns the first ancestor of
 * type T. At the root it returns null cast to T.
 */
using Forms.Module.Contracts;

namespace Forms.Module.Common
{
    public static class ModuleNodeExtensions
    {
        public static T GetAncestor<T>(this IModuleNode node)
        {
            if (node.Parent == null || node.Parent is T)
                return (T)node.Parent;
            return node.Parent.GetAncestor<T>();
        }
    }
}
