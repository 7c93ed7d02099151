/*
 * Data model that is named and identified by a Guid, with fields, bookmarks and a schema returned
 * as a string.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts
{
    public interface IModel
    {
        string Name { get; }
        IEnumerable<IModelField> Fields { get; }
        IEnumerable<IModelBookmark> Bookmarks { get; }
        string GetSchema();
        Guid Id { get; }
    }
}
