/*
 * Selects which base to query; Both is its own value 2, not a flag combination of Active and
 * Archive.
 */
using System.ComponentModel;

namespace Forms.Module.Contracts.Query
{
    public enum FormQuerySource
    {
        [Description("Base active")]
        Active,

        [Description("Base archive")]
        Archive,

        [Description("Les deux")]
        Both
    }
}
