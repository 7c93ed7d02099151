using System;
namespace Forms.Printing
{
    /// <summary>
    /// Specifies the lines that should be shown on a grid.
    /// </summary>
    [Flags]
    public enum GridLine
    {
        /// <summary>
        /// No lines.
        /// </summary>
        None = 0,

        /// <summary>
        /// Line on the left.
        /// </summary>
        Left = 1,

        /// <summary>
        /// Line on the right.
        /// </summary>
        Right = 2,

        /// <summary>
        /// Line at the top.
        /// </summary>
        Top = 4,

        /// <summary>
        /// Line at the bottom.
        /// </summary>
        Bottom = 8
    }
}
