using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// How a nomenclature popup selects: by a simple pick, or by pressing a button.
    /// </summary>
    public enum NomenclaturePopupSelectionMode
    {
        [Description("Simple")]
        SimpleSelection,

        [Description("Par bouton")]
        PushSelection
    }
}
