using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// When patient activity is recorded: on save or on validation, with OnSave as zero.
    /// </summary>
    public enum PatientActivitySaveAction
    {
        [Description("Enregistrement")]
        OnSave,

        [Description("Validation")]
        OnValidate
    }
}
