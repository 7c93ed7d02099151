/*
 * Builds one Glyf per loca entry, in index order, so the position in Glyfs equals the glyph index.
 * Entries with size zero get an empty Glyf without reading; the others seek to the glyf table
 * offset plus the entry's loca offset.
 */
using System;
using System.Collections;

namespace Forms.Printing.Ttf {
    /// <summary>
    /// Encapsulates the glyf table
    /// </summary>
    [Serializable]
    public class GlyfTable {
        private readonly ArrayList m_glyfs;

        public ArrayList Glyfs {
            get {
                return m_glyfs;
            }
        }

        /// <summary>
        /// Creates a new GlyfTable
        /// </summary>
        public GlyfTable(TtfStream stream, uint offset, LocaTable locaTable) {
            m_glyfs = new ArrayList();
            for (int i = 0; i < (locaTable.Offsets.Length); i++) {
                // No seek happens here, so glyphs without data cost no reading.
                if (locaTable.Sizes[i] == 0) {
                    m_glyfs.Add(new Glyf(i));
                }
                else {
                    stream.Seek(offset + locaTable.Offsets[i]);
                    m_glyfs.Add(new Glyf(stream, i));
                }
            }
        }

        public override string ToString() {
            return string.Empty;
        }
    }
}
