/*
 * Date model field carrying a Mandatory flag and DateTime MinValue and MaxValue bounds.
 */
using System;

namespace Forms.Module.Contracts
{
    public interface IDateModelField : IModelField
    {
        bool Mandatory { get; }
        DateTime MinValue { get; }
        DateTime MaxValue { get; }
    }
}
