/*
 * Maps characters to glyph indices through a format 4 cmap subtable. The constructor is called
 * with the stream just past the format field, which the caller reads, and with offset at the
 * subtable start. It reads the header, fills one range object per segment from the four parallel
 * arrays, and reads the remaining bytes up to m_length as the glyph index array. A lookup searches
 * the ranges, then adds the delta either to the character or to the array entry. It returns 0 when
 * no range holds the character or the array gives 0.
 */
using System;
using System.Collections;

namespace Forms.Printing.Ttf {
    /// <summary>
    /// Encapsulates the cmap table format 4
    /// </summary>
    [Serializable]
    public class CmapTableFormat4 {
        private readonly ushort m_length;
        private readonly ushort m_language;
        private readonly ushort m_segCountX2;
        private readonly ushort m_searchRange;
        private readonly ushort m_entrySelector;
        private readonly ushort m_rangeShift;
        private readonly UInt32 m_glyphIndexArrayOffset;

        // Store the entire array at once (its faster and we got the memory...)
        private readonly ushort[] m_glyphIndexArray;

        // Store the ranges
        private readonly ArrayList m_ranges;

        /// <summary>
        /// Get the glyph index for the passed character
        /// </summary>
        /// <param name="c">Character</param>
        /// <returns>Glyph index</returns>
        public ushort GetGlyphIndex(char c)
        {
            // Example: c 0x41 with idDelta 0xFFE3 and idRangeOffset 0 gives (65 + 65507) % 65536 =
            // 36.
            CmapTableFormat4Range range = GetRange(c);
            if (range == null)
            {
                return 0;
            }
            else
            {
                if (range.m_idRangeOffset == 0)
                {
                    return (ushort)((c + range.m_idDelta) % 0x10000);
                }
                else
                {
                    // The range offset counts from the entry's own position in the idRangeOffset
                    // array, stored as m_offset. Example: m_offset 100, idRangeOffset 6 and array
                    // start 104 give (100+6-104)/2 = 1; c two past startCode then gives index 3.
                    UInt32 index = (range.m_offset + range.m_idRangeOffset - m_glyphIndexArrayOffset) / 2 + (UInt32)(c - range.m_startCode);
                    // An index past the array is treated as a missing glyph.
                    if (index >= m_glyphIndexArray.Length)
                    {
                        return 0;
                    }
                    ushort glyph = m_glyphIndexArray[index];
                    // Zero means missing and is returned without the delta.
                    if (glyph == 0)
                    {
                        return 0;
                    }
                    return (ushort)((glyph + range.m_idDelta) % 0x10000);
                }
            }
        }

        /// <summary>
        /// Get the CmapTableFormat4Range for the provided character
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private CmapTableFormat4Range GetRange(ushort c)
        {
            // Linear scan that returns the first range in file order whose start and end enclose
            // c.
            foreach (CmapTableFormat4Range range in m_ranges)
            {
                if (range.m_endCode >= c && range.m_startCode <= c)
                {
                    return range;
                }
            }
            return null;
        }

        /// <summary>
        /// Initialize a new CmapTableFormat4
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="offset"></param>
        public CmapTableFormat4(TtfStream stream, uint offset)
        {
            m_length = stream.ReadUInt16();
            m_language = stream.ReadUInt16();
            m_segCountX2 = stream.ReadUInt16();
            m_searchRange = stream.ReadUInt16();
            m_entrySelector = stream.ReadUInt16();
            m_rangeShift = stream.ReadUInt16();

            ushort segCount = (ushort)(m_segCountX2 >> 1);
            m_ranges = new ArrayList();

            // The ranges are created first because each array that follows fills one field for
            // every segment, in file order.
            for (int i = 0; i < segCount; i++)
            {
                CmapTableFormat4Range range = new CmapTableFormat4Range();
                m_ranges.Add(range);
            }

            foreach (CmapTableFormat4Range range in m_ranges)
            {
                range.m_endCode = stream.ReadUInt16();
            }

            stream.ReadUInt16(); // reservedPad

            foreach (CmapTableFormat4Range range in m_ranges)
            {
                range.m_startCode = stream.ReadUInt16();
            }

            foreach (CmapTableFormat4Range range in m_ranges)
            {
                range.m_idDelta = stream.ReadUInt16();
            }

            foreach (CmapTableFormat4Range range in m_ranges)
            {
                range.m_idRangeOffset = stream.ReadUInt16();
                if (range.m_idRangeOffset != 0)
                {
                    // Position minus 2 is the address of this idRangeOffset entry, which
                    // GetGlyphIndex needs to resolve the offset; it is kept only for nonzero
                    // offsets.
                    range.m_offset = stream.Position - 2;
                }
            }

            // Counts bytes from the subtable start, format field included. For example, length 64
            // and 48 consumed give 8 entries, and consumed at or past length gives none.
            uint consumed = stream.Position - offset;
            uint glyphIndexCount = consumed < m_length ? (m_length - consumed) >> 1 : 0;
            m_glyphIndexArray = new ushort[glyphIndexCount];
            // An absolute stream position, in the same terms as each range's m_offset.
            m_glyphIndexArrayOffset = stream.Position;
            for (int i = 0; i < m_glyphIndexArray.Length; i++)
            {
                m_glyphIndexArray[i] = stream.ReadUInt16();
            }
        }
    }
}
