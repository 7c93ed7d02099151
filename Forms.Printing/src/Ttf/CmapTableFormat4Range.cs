using System;

namespace Forms.Printing.Ttf {
    /// <summary>
    /// Encapsulates a segment of the cmap table format 4
    /// </summary>
    [Serializable]
    public class CmapTableFormat4Range {
        public ushort m_endCode;
        /// <summary>
        /// Fields are filled in the order the segment arrays appear in the table.
        /// </summary>
        public ushort m_startCode;
        public ushort m_idDelta;
        public ushort m_idRangeOffset;
        public UInt32 m_offset;
    }
}
