/*
 * View that opens an IEditionContext either fresh from an EditionContextInfo or from a string, the
 * same type IEditionContext.Serialize returns.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts
{
    public interface IView
    {
        Guid Id { get; }
        string Name { get; }
        IEditionContext CreateContext(EditionContextInfo info);
        IEditionContext LoadContext(string serializedContext);
        IEnumerable<INomenclature> ReferencedNomenclatures { get; }
    }
}
