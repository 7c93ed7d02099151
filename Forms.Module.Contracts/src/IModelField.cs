/*
 * Base field contract: a Guid, a name, a label and three separate int indexes named Queryable,
 * Relevant and Bookmark.
 */
using System;

namespace Forms.Module.Contracts
{
    public interface IModelField
    {
        Guid Id { get; }
        string Name { get; }
        string Label { get; }
        int QueryableIndex { get; }
        int RelevantIndex { get; }
        int BookmarkIndex { get; }
    }
}
