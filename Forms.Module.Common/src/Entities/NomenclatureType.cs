using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Three kinds of nomenclature, Simple (zero), Advanced and Practician, each with a French
    /// label.
    /// </summary>
    public enum NomenclatureType
    {
        [Description("Simple")]
        Simple,

        [Description("Avancée")]
        Advanced,

        [Description("Intervenant")]
        Practician
    }
}
