/*
 * Two image formats; members are lowercase, so ToString gives jpg or png while Description gives
 * JPG or PNG.
 */
using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    public enum ImageExtension
    {
        [Description("JPG")]
        jpg,

        [Description("PNG")]
        png
    }
}
