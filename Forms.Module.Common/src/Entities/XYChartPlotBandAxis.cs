/*
 * Axis a plot band is tied to: X, which is zero, or Y.
 */
namespace Forms.Module.Common.Entities
{
    public enum XYChartPlotBandAxis
    {
        X,
        Y
    }
}
