using System;
using System.Collections;

namespace Forms.Printing.Ttf {
    /// <summary>
    /// Encapsulates the cmap table
    /// </summary>
    [Serializable]
    public class CmapTable {
        /// <summary>
        /// Internal class reprsenting a subtable (I know, a bit overkill)
        /// </summary>
        [Serializable]
        private class Subtable {
            public ushort m_platformId;
            public ushort m_platformSpecificId;
            public UInt32 m_offset;
        }

        private readonly ushort m_version;
        private readonly ushort m_numberSubtables;
        private readonly ArrayList m_subtables;

        private readonly CmapTableFormat4 m_format4;

        /// <summary>
        /// Get the glyph index for the char c
        /// </summary>
        /// <param name="c">Character</param>
        /// <returns>Glyph index</returns>
        public ushort GetGlyphIndex(char c) {
            if (m_format4 == null) {
                return 0;
            }
            else {
                return m_format4.GetGlyphIndex(c);
            }
        }

        /// <summary>
        /// Initialize a new CmapTable
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="offset"></param>
        public CmapTable(TtfStream stream, uint offset) {
            m_version = stream.ReadUInt16();
            m_numberSubtables = stream.ReadUInt16();
            m_subtables = new ArrayList();

            for (int i = 0; i < m_numberSubtables; i++) {
                Subtable subtable = new Subtable();
                subtable.m_platformId = stream.ReadUInt16();
                subtable.m_platformSpecificId = stream.ReadUInt16();
                subtable.m_offset = stream.ReadUInt32();
                m_subtables.Add(subtable);
            }

            // Every subtable is visited, and a later format 4 subtable replaces an earlier one
            // regardless of platform.
            foreach (Subtable subtable in m_subtables) {
                stream.Seek(offset + subtable.m_offset);

                // The format word is consumed here, so the format 4 reader starts just after it
                // while offset still points at the subtable start.
                ushort format = stream.ReadUInt16();

                if (format == 4) {
                    m_format4 = new CmapTableFormat4(stream, offset + subtable.m_offset);
                }
            }
        }
    }
}
