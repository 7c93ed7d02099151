using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Horizontal or vertical layout for multiple inserts, with Horizontal as the zero default.
    /// </summary>
    public enum MultipleInsertLayoutMode
    {
        [Description("Horizontale")]
        Horizontal,

        [Description("Verticale")]
        Vertical
    }
}
