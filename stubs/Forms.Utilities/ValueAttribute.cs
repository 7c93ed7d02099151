// Stand-in: the maker's utilities library (Forms.Utilities) is not at hand. Common uses only this attribute, as
// [Value(Fallback = "...")] on entity reference properties: metadata naming what to show when the reference is
// null. Nothing in Common reads it at run time.
using System;

namespace Forms.Utilities.Services
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ValueAttribute : Attribute
    {
        public string Fallback { get; set; }
    }
}
