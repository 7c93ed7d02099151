/*
 * Holds one stretch of text together with the font, point size, colours and underline flag it is
 * drawn with; all are fixed by the constructor and read back through properties. Its only
 * behaviour is adding its font to the set collected from a Text's inlines.
 */
namespace Forms.Printing
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Characters sharing one font, size, colours and underline.
    /// </summary>
    [Serializable]
    public sealed class Run : Inline
    {
        private readonly string m_text;
        private readonly Font m_font;
        private readonly int m_size;
        private readonly Color m_foreground;
        private readonly Color m_background;
        private readonly bool m_underline;

        /// <summary>
        /// A null background leaves the text unfilled behind.
        /// </summary>
        public Run(string text, Font font, int size, Color foreground, Color background, bool underline)
        {
            m_text = text;
            m_font = font;
            m_size = size;
            m_foreground = foreground;
            m_background = background;
            m_underline = underline;
        }

        public string Text
        {
            get { return m_text; }
        }

        public Font Font
        {
            get { return m_font; }
        }

        public int Size
        {
            get { return m_size; }
        }

        public Color Foreground
        {
            get { return m_foreground; }
        }

        public Color Background
        {
            get { return m_background; }
        }

        public bool Underline
        {
            get { return m_underline; }
        }

        /// <summary>
        /// Font does not override equality, so the set compares fonts by reference: runs that share
        /// one Font instance add it once, while two Font objects built from the same bytes count as
        /// two fonts.
        /// </summary>
        internal override void AddFonts(HashSet<Font> fonts)
        {
            fonts.Add(m_font);
        }
    }
}
