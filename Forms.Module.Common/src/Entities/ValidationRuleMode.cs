using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// When a validation rule applies: on save or on validation, each in a blocking and a
    /// non-blocking form. The non-blocking members come last, with values two and three.
    /// </summary>
    public enum ValidationRuleMode
    {
        [Description("Enregistrement")]
        Save,

        [Description("Validation")]
        Validate,

        [Description("Enregistrement (non bloquant)")]
        NonBlockingSave,

        [Description("Validation (non bloquante)")]
        NonBlockingValidate
    }
}
