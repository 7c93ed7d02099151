using System;

namespace Forms.Printing.Ttf {
    /// <summary>
    /// Encapsulates the hhea table
    /// </summary>
    [Serializable]
    public class HheaTable {
        private readonly Int16 m_ascender;
        private readonly Int16 m_descender;
        private readonly ushort m_numberOfHMetrics;

        public HheaTable(TtfStream stream) {
            stream.ReadUInt32(); // version
            m_ascender = stream.ReadInt16();
            m_descender = stream.ReadInt16();

            // lineGap, advanceWidthMax, minLeftSideBearing, minRightSideBearing, xMaxExtent,
            // caretSlopeRise, caretSlopeRun, caretOffset, four reserved words and metricDataFormat
            stream.Seek(stream.Position + 26);

            m_numberOfHMetrics = stream.ReadUInt16();
        }

        public Int16 Ascender {
            get {
                return m_ascender;
            }
        }

        /// <summary>
        /// Negative: the distance below the baseline
        /// </summary>
        public Int16 Descender {
            get {
                return m_descender;
            }
        }

        /// <summary>
        /// Number of advance widths in the hmtx table
        /// </summary>
        public ushort NumberOfHMetrics {
            get {
                return m_numberOfHMetrics;
            }
        }
    }
}
