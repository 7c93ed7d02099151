using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Tooltip placement, declared as Top, Left, Right, Bottom, so Bottom has value three.
    /// </summary>
    public enum TooltipPosition
    {
        [Description("Haut")]
        Top,

        [Description("Gauche")]
        Left,

        [Description("Droite")]
        Right,

        [Description("Bas")]
        Bottom
    }
}
