using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Chooses between two CA125 web service variants, Ca125 and Ca125Neo.
    /// </summary>
    public enum WebServiceType
    {
        [Description("Kelim CA125")]
        Ca125,

        [Description("Kelim CA125Neo")]
        Ca125Neo
    }
}
