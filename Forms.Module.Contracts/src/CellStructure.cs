/*
 * Four cell layouts, each pairing a vertical or horizontal arrangement with a label-then-control
 * or control-then-label order.
 */
namespace Forms.Module.Contracts
{
    public enum CellStructure
    {
        VerticalLabelControl,
        VerticalControlLabel,
        HorizontalLabelControl,
        HorizontalControlLabel
    }
}
