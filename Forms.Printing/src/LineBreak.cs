namespace Forms.Printing
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Ends the current line of a Text.
    /// </summary>
    [Serializable]
    public sealed class LineBreak : Inline
    {
        internal override void AddFonts(HashSet<Font> fonts)
        {
        }
    }
}
