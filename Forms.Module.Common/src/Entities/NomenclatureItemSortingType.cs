using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Item ordering choices: standard, alphabetical or reverse alphabetical; Default is value zero
    /// and so the default.
    /// </summary>
    public enum NomenclatureItemSortingType
    {
        [Description("Standard")]
        Default,

        [Description("Alphabétique")]
        Alphabetical,

        [Description("Alphabétique inversé")]
        ReverseAlphabetical
    }
}
