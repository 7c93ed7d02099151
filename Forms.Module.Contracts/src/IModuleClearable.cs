/*
 * Lets a module be asked to clear the entities it no longer uses.
 */
namespace Forms.Module.Contracts
{
    public interface IModuleClearable
    {
        void ClearUnusedEntities();
    }
}
