using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Three input display styles; Description holds the French label, so Comment shows as
    /// Commentaire.
    /// </summary>
    public enum InputStyle
    {
        [Description("Normal")]
        Normal,

        [Description("Important")]
        Important,

        [Description("Commentaire")]
        Comment
    }
}
