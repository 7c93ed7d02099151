using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Marker shape for XY chart points; None is zero, and the others name circle, square and
    /// triangle.
    /// </summary>
    public enum XYChartMarker
    {
        [Description("Aucun")]
        None,

        [Description("Rond")]
        Circle,

        [Description("Carré")]
        Square,

        [Description("Triangle")]
        Triangle
    }
}
