using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Six label styles, made of three base styles and a light variant of each, declared in that
    /// order. Each light member's value is therefore its base value plus three; for example Comment
    /// is 2 and CommentLight is 5.
    /// </summary>
    public enum LabelStyle
    {
        [Description("Normal")]
        Normal,

        [Description("Important")]
        Important,

        [Description("Commentaire")]
        Comment,

        [Description("Normal clair")]
        NormalLight,

        [Description("Important clair")]
        ImportantLight,

        [Description("Commentaire clair")]
        CommentLight
    }
}
