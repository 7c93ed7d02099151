/*
 * Exposes a read-only sequence of View objects for any type that holds views.
 */
using System.Collections.Generic;

namespace Forms.Module.Common.Entities
{
    public interface IViewsContainer
    {
        IEnumerable<View> Views { get; }
    }
}
