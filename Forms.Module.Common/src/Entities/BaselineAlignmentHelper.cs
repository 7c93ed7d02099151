/*
 * Maps each BaselineAlignment value to the CSS class name for labels, as an extension method on
 * the enum.
 */
namespace Forms.Module.Common.Entities
{
    public static class BaselineAlignmentHelper
    {
        public static string GetHtmlClass(this BaselineAlignment style)
        {
            switch (style)
            {
                case BaselineAlignment.Normal:
                    return "fm_label_normal_baseline";

                case BaselineAlignment.Top:
                    return "fm_label_top_baseline";

                case BaselineAlignment.Bottom:
                    return "fm_label_bottom_baseline";

                // Any value other than the three listed yields an empty string rather than
                // throwing.
                default:
                    return string.Empty;
            }
        }
    }
}
