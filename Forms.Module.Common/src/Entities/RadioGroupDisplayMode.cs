using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Radio option flow, either top to bottom (zero, the default) or left to right.
    /// </summary>
    public enum RadioGroupDisplayMode
    {
        [Description("Haut en bas")]
        TopToBottom,

        [Description("Gauche à droite")]
        LeftToRight
    }
}
