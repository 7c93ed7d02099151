using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Horizontal text alignment choices; Left is zero and therefore the default value.
    /// </summary>
    public enum TextHorizontalAlignment
    {
        [Description("Gauche")]
        Left,

        [Description("Centre")]
        Center,

        [Description("Droite")]
        Right
    }
}
