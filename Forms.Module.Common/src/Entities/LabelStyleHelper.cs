/*
 * An extension method that maps each LabelStyle value to the CSS class name written into generated
 * HTML.
 */
using System;

namespace Forms.Module.Common.Entities
{
    public static class LabelStyleHelper
    {
        public static string GetHtmlClass(this LabelStyle style)
        {
            switch (style)
            {
                case LabelStyle.Normal:
                    return "fm_label_normal";
                case LabelStyle.Important:
                    return "fm_label_important";
                case LabelStyle.Comment:
                    return "fm_label_comment";
                case LabelStyle.NormalLight:
                    return "fm_label_normal_light";
                case LabelStyle.ImportantLight:
                    return "fm_label_important_light";
                case LabelStyle.CommentLight:
                    return "fm_label_comment_light";
                // Any value outside the six listed cases, such as an integer cast to LabelStyle,
                // gives an empty string instead of throwing.
                default:
                    return String.Empty;
            }
        }
    }
}
