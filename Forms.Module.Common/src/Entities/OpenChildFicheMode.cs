using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Whether a child fiche opens as a single instance or as several.
    /// </summary>
    public enum OpenChildFicheMode
    {
        [Description("Unique")]
        Single,

        [Description("Multiple")]
        Multiple
    }
}
