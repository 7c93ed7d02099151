namespace Forms.Printing
{
    using System;
    using System.IO;

    using Forms.Printing.Ttf;

    /// <summary>
    /// A TrueType font used by text runs. Its metrics are given in the 1000-unit glyph space of
    /// PDF. Fonts are compared by reference, since Document writes one PDF font per instance.
    /// </summary>
    [Serializable]
    public sealed class Font
    {
        private readonly TtfFont m_ttf;

        public Font(byte[] ttf)
        {
            m_ttf = new TtfFont(new MemoryStream(ttf));
        }

        /// <summary>
        /// The PostScript name, which becomes the PDF BaseFont name. A font without one gets a
        /// fixed name, because a PDF name cannot be null.
        /// </summary>
        public string Name => m_ttf.NameTable.FontName ?? "Unnamed";

        public int Ascent => ToGlyphSpace(m_ttf.HheaTable.Ascender);

        /// <summary>
        /// Negative: the distance below the baseline.
        /// </summary>
        public int Descent => ToGlyphSpace(m_ttf.HheaTable.Descender);

        public int FontBBoxMinX => ToGlyphSpace(m_ttf.HeadTable.XMin);

        public int FontBBoxMinY => ToGlyphSpace(m_ttf.HeadTable.YMin);

        public int FontBBoxMaxX => ToGlyphSpace(m_ttf.HeadTable.XMax);

        public int FontBBoxMaxY => ToGlyphSpace(m_ttf.HeadTable.YMax);

        /// <summary>
        /// A character missing from the font takes the advance of glyph 0.
        /// </summary>
        public int GetCharAdvanceWidth(char c)
        {
            return ToGlyphSpace(m_ttf.HmtxTable.GetAdvanceWidth(m_ttf.GetGlyf(c).Index));
        }

        /// <summary>
        /// Scales a value in font units to the 1000-unit glyph space, through Document.ToPdfUnit.
        /// </summary>
        private int ToGlyphSpace(int value)
        {
            return Document.ToPdfUnit(value, m_ttf.HeadTable.UnitsPerEm);
        }
    }
}
