/*
 * Flags enum: Both is Row | Column, that is 1 | 2 = 3, so a single member should be tested with
 * HasFlag.
 */
namespace Forms.Module.Contracts
{
    [System.Flags]
    public enum StickyTableHeader
    {
        None = 0,
        Row = 1,
        Column = 2,
        Both = Row | Column
    }
}
