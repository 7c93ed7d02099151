using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Two popup modes, Classic (zero) and AjouterRemplacer, whose label offers adding or
    /// replacing.
    /// </summary>
    public enum PopupMode
    {
        [Description("Classique")]
        Classic,

        [Description("Ajouter / Remplacer")]
        AjouterRemplacer,
    }
}
