/*
 * Duration model field carrying a Mandatory flag and TimeSpan MinValue and MaxValue bounds.
 */
using System;

namespace Forms.Module.Contracts
{
    public interface IDurationModelField : IModelField
    {
        bool Mandatory { get; }
        TimeSpan MinValue { get; }
        TimeSpan MaxValue { get; }
    }
}
