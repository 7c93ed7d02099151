namespace Forms.Printing
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A piece of the content of a Text: a Run of characters or a LineBreak.
    /// </summary>
    [Serializable]
    public abstract class Inline
    {
        /// <summary>
        /// Adds the fonts this inline is drawn with.
        /// </summary>
        internal abstract void AddFonts(HashSet<Font> fonts);
    }
}
