using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Modifier key options; None is the first member, value zero, and so the default.
    /// </summary>
    public enum KeyModifier
    {
        [Description("Aucun")]
        None,

        [Description("Ctrl")]
        Ctrl,

        [Description("Alt")]
        Alt,

        [Description("Shift")]
        Shift
    }
}
