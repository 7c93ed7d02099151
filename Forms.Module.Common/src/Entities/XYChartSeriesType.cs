using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Whether an XY chart series is drawn as points or as a line.
    /// </summary>
    public enum XYChartSeriesType
    {
        [Description("Points")]
        Points,

        [Description("Ligne")]
        Line
    }
}
