/*
 * Read-only nullable DateTime value exposed by a date field editor; it may be null.
 */
using System;

namespace Forms.Module.Common.Model
{
    public interface IDateModelFieldEditor
    {
        DateTime? Value { get; }
    }
}
