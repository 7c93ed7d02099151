/*
 * Page with its own model and views, typed as Synthesis, Worklist or Default.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts
{
    public interface IPage
    {
        Guid Id { get; }
        string Name { get; }
        IModel Model { get; }
        IEnumerable<IView> Views { get; }
        PageType Type { get; }
    }
}
