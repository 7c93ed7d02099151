/*
 * Reads the glyph count from a maxp table, expecting the stream at the table's start: skips the
 * 32-bit version and keeps the next 16 bits.
 */
using System;

namespace Forms.Printing.Ttf {
    /// <summary>
    /// Encapsulates the maxp table
    /// </summary>
    [Serializable]
    public class MaxpTable {
        private readonly ushort m_numGlyphs;

        public MaxpTable(TtfStream stream) {
            stream.ReadUInt32(); // version
            m_numGlyphs = stream.ReadUInt16();
        }

        public ushort NumGlyphs {
            get {
                return m_numGlyphs;
            }
        }
    }
}
