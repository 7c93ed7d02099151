using System;

namespace Forms.Printing.Ttf {
    /// <summary>
    /// Encapsulates the loca table
    /// </summary>
    [Serializable]
    public class LocaTable {
        private readonly uint[] m_offsets;
        private readonly uint[] m_sizes;

        /// <summary>
        /// Reads numGlyphs + 1 offsets: short ones are stored halved, long ones as they are.
        /// Glyph i spans offsets i to i + 1.
        /// </summary>
        public LocaTable(TtfStream stream, int numGlyphs, bool shortOffsets) {
            uint[] offsets = new uint[numGlyphs + 1];
            for (int i = 0; i < offsets.Length; i++) {
                offsets[i] = shortOffsets ? (uint)stream.ReadUInt16() * 2 : stream.ReadUInt32();
            }

            m_offsets = new uint[numGlyphs];
            m_sizes = new uint[numGlyphs];
            for (int i = 0; i < numGlyphs; i++) {
                m_offsets[i] = offsets[i];
                m_sizes[i] = offsets[i + 1] - offsets[i];
            }
        }

        /// <summary>
        /// Start of each glyph, relative to the glyf table
        /// </summary>
        public uint[] Offsets {
            get {
                return m_offsets;
            }
        }

        /// <summary>
        /// Length of each glyph in bytes; 0 for a glyph without outline
        /// </summary>
        public uint[] Sizes {
            get {
                return m_sizes;
            }
        }
    }
}
