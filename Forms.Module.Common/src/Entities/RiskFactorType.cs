using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Risk factor kinds, namely tobacco, alcohol and addiction, with French labels.
    /// </summary>
    public enum RiskFactorType
    {
        [Description("Tabac")]
        Tobacco,

        [Description("Alcool")]
        Alcohol,

        [Description("Toxicomanie")]
        Addiction,
    }
}
