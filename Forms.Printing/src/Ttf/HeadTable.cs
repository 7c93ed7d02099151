using System;

namespace Forms.Printing.Ttf {
    /// <summary>
    /// Encapsulates the head table
    /// </summary>
    [Serializable]
    public class HeadTable {
        private readonly ushort m_unitsPerEm;
        private readonly Int16 m_xMin;
        private readonly Int16 m_yMin;
        private readonly Int16 m_xMax;
        private readonly Int16 m_yMax;
        private readonly Int16 m_indexToLocFormat;

        public HeadTable(TtfStream stream) {
            stream.ReadUInt32(); // version
            stream.ReadUInt32(); // fontRevision
            stream.ReadUInt32(); // checkSumAdjustment
            stream.ReadUInt32(); // magicNumber
            stream.ReadUInt16(); // flags
            m_unitsPerEm = stream.ReadUInt16();
            stream.Seek(stream.Position + 16); // created and modified dates

            // Bounding box of all glyphs, in font units
            m_xMin = stream.ReadInt16();
            m_yMin = stream.ReadInt16();
            m_xMax = stream.ReadInt16();
            m_yMax = stream.ReadInt16();

            stream.ReadUInt16(); // macStyle
            stream.ReadUInt16(); // lowestRecPPEM
            stream.ReadInt16(); // fontDirectionHint
            m_indexToLocFormat = stream.ReadInt16();
        }

        public ushort UnitsPerEm {
            get {
                return m_unitsPerEm;
            }
        }

        public Int16 XMin {
            get {
                return m_xMin;
            }
        }

        public Int16 YMin {
            get {
                return m_yMin;
            }
        }

        public Int16 XMax {
            get {
                return m_xMax;
            }
        }

        public Int16 YMax {
            get {
                return m_yMax;
            }
        }

        /// <summary>
        /// 0 for short (16-bit) loca offsets, 1 for long (32-bit) ones
        /// </summary>
        public Int16 IndexToLocFormat {
            get {
                return m_indexToLocFormat;
            }
        }
    }
}
