using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Slider tick placement; TopLeft is labelled top and BottomRight bottom, and None is zero.
    /// </summary>
    public enum SliderTickPlacement
    {
        [Description("Aucun")]
        None,

        [Description("En haut")]
        TopLeft,

        [Description("En bas")]
        BottomRight,

        [Description("Les deux")]
        Both
    }
}
