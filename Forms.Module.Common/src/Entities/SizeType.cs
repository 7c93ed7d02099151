using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Unit of a size value, either pixels or percent, with Pixel as the default.
    /// </summary>
    public enum SizeType
    {
        [Description("Pixel")]
        Pixel,

        [Description("Pourcent")]
        Pourcent
    }
}
