using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Ascending or descending sort order; Ascending is value zero.
    /// </summary>
    public enum SortDirection
    {
        [Description("Croissant")]
        Ascending,

        [Description("Décroissant")]
        Descending
    }
}
