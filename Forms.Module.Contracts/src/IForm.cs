/*
 * Form description: a Guid identity, a name, its model and views, plus IsLetter and IsUnique
 * flags.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts
{
    public interface IForm
    {
        Guid Id { get; }
        string Name { get; }
        IModel Model { get; }
        IEnumerable<IView> Views { get; }
        bool IsLetter { get; }

        bool IsUnique { get; }
    }
}
