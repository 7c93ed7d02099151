using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Who may access a nomenclature: nobody, administrators only, or everyone; None is the zero
    /// default.
    /// </summary>
    public enum NomenclatureAccessMode
    {
        [Description("Non")]
        None,

        [Description("Administrateur")]
        Admin,

        [Description("Tous le monde")]
        Everyone
    }
}
