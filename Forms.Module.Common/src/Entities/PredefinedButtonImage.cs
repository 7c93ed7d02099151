using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Built-in button images. None is zero and the default. The other eight members name images
    /// such as Plus, Minus, Edit, Print and Erase, each with a French label.
    /// </summary>
    public enum PredefinedButtonImage
    {
        [Description("Aucune")]
        None,

        [Description("Plus")]
        Plus,

        [Description("Moins")]
        Minus,

        [Description("Editer")]
        Edit,
        
        [Description("Imprimer")]
        Print,

        [Description("Supprimer")]
        Delete,

        [Description("Rafraichir")]
        Refresh,

        [Description("Copier")]
        Copy,

        [Description("Gomme")]
        Erase,
    }
}
