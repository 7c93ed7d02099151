using System;
using System.Collections.Generic;

namespace Forms.Printing.Ttf {
    /// <summary>
    /// Encapsulates the hmtx table
    /// </summary>
    [Serializable]
    public class HmtxTable {
        [Serializable]
        private class Entry {
            private readonly ushort m_advanceWidth;
            private readonly Int16 m_leftSideBearing;

            public Entry(TtfStream stream) {
                m_advanceWidth = stream.ReadUInt16();
                m_leftSideBearing = stream.ReadInt16();
            }

            public ushort AdvanceWidth {
                get {
                    return m_advanceWidth;
                }
            }
        }

        private readonly List<Entry> m_entries;

        /// <summary>
        /// Reads the numberOfHMetrics entries; the left side bearings that follow them are not read.
        /// </summary>
        public HmtxTable(TtfStream stream, HheaTable hheaTable) {
            m_entries = new List<Entry>();
            for (int i = 0; i < hheaTable.NumberOfHMetrics; i++) {
                m_entries.Add(new Entry(stream));
            }
        }

        /// <summary>
        /// Advance width of a glyph, in font units. Glyphs past the entries share the last advance.
        /// </summary>
        public ushort GetAdvanceWidth(int glyphIndex) {
            return m_entries[Math.Min(glyphIndex, m_entries.Count - 1)].AdvanceWidth;
        }
    }
}
