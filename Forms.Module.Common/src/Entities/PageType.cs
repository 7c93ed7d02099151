using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Page kinds; Default is declared last, so default(PageType) is Synthesis, value zero, and not
    /// Default.
    /// </summary>
    public enum PageType
    {
        [Description("Synthèse")]
        Synthesis,

        [Description("Worklist")]
        Worklist,

        [Description("Classique")]
        Default
    }
}
