/*
 * Module parameter with a Guid id, a name and a description.
 */
using System;

namespace Forms.Module.Contracts
{
    public interface IModuleParameter
    {
        Guid Id { get; }
        string Name { get; }
        string Description { get; }
    }
}
