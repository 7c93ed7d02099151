/*
 * Pluggable module that exposes its forms, resources, nomenclatures, parameters and pages. Startup
 * hands it the IModuleHost it can call back into, while Shutdown takes no arguments.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts
{
    public interface IModule
    {
        Guid Id { get; }
        DateTime BuildDate { get; }
        string Name { get; }
        IEnumerable<IForm> Forms { get; }
        IEnumerable<IResource> Resources { get; }
        IEnumerable<INomenclature> Nomenclatures { get; }
        IEnumerable<IModuleParameter> Parameters { get; }
        IEnumerable<IPage> Pages { get; }

        void Startup(IModuleHost host);
        void Shutdown();
    }
}
