using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// View layouts: classic (zero), tablet or responsive, each with a display label.
    /// </summary>
    public enum ViewType
    {
        [Description("Classique")]
        Default,

        [Description("Tablette")]
        Tablet,

        [Description("Responsive")]
        Responsive
    }
}
