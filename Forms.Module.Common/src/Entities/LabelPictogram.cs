using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Label pictogram choices; None is zero and the default, and the other two mark a field as
    /// mandatory on save or on validation.
    /// </summary>
    public enum LabelPictogram
    {
        [Description("Aucun")]
        None,

        [Description("Obligatoire (sauvegarde)")]
        Mandatory_Save,

        [Description("Obligatoire (validation)")]
        Mandatory_Validate
    }
}
