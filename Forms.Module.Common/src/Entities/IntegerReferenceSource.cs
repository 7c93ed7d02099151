using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Names what an integer value refers to: a practician, a surgery type, a form or a photo, each
    /// with a French label.
    /// </summary>
    public enum IntegerReferenceSource
    {
        [Description("Intervenant")]
        Practician,

        [Description("Type d'intervention chirurgicale")]
        TypeOfSurgery,

        [Description("Fiche")]
        Form,

        [Description("Photo")]
        Photo,
    }
}
