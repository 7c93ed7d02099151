/*
 * Bookmark of a model, identified by a Guid and carrying a label.
 */
using System;

namespace Forms.Module.Contracts
{
    public interface IModelBookmark
    {
        Guid Id { get; }
        string Label { get; }
    }
}
