/*
 * Reads the table directory at the start of a TrueType file. The stream must sit at the file
 * start. The header is followed by numTables entries of tag, checksum, offset and length, read in
 * order. Each tag is also kept as a 4-character string so that tables can be found by name with
 * FindEntry.
 */
using System;
using System.Collections;

namespace Forms.Printing.Ttf {
    /// <summary>
    /// Encapsulates the font directory
    /// </summary>
    [Serializable]
    public class FontDirectory {
        [Serializable]
        public class Entry {
            private readonly UInt32 m_tag;
            private readonly UInt32 m_checkSum;
            private readonly UInt32 m_offset;
            private readonly UInt32 m_length;

            private readonly string m_tagAsString;

            public Entry(TtfStream stream) {
                m_tag = stream.ReadUInt32();
                m_checkSum = stream.ReadUInt32();
                m_offset = stream.ReadUInt32();
                m_length = stream.ReadUInt32();

                // The most significant byte becomes the first character, matching the big-endian
                // order in which tags are stored.
                m_tagAsString = new string(new char[] {
                    (char)((m_tag >> 24) & 0xFF),
                    (char)((m_tag >> 16) & 0xFF),
                    (char)((m_tag >> 8) & 0xFF),
                    (char)((m_tag     ) & 0xFF)
                });
            }

            public UInt32 Tag {
                get {
                    return m_tag;
                }
            }

            public UInt32 CheckSum {
                get {
                    return m_checkSum;
                }
            }

            /// <summary>
            /// An absolute offset from the file start, which TtfFont seeks to directly.
            /// </summary>
            public UInt32 Offset {
                get {
                    return m_offset;
                }
            }

            public UInt32 Length {
                get {
                    return m_length;
                }
            }

            public string TagAsString {
                get {
                    return m_tagAsString;
                }
            }

            public override string ToString() {
                return string.Format("{0} ({1} bytes)", m_tagAsString, m_length);
            }
        }

        private readonly UInt32 m_scalerType;
        private readonly ushort m_numTables;
        private readonly ushort m_searchRange;
        private readonly ushort m_entrySelector;
        private readonly ushort m_rangeShift;

        private readonly ArrayList m_entries;

        public FontDirectory(TtfStream stream)
        {
            m_scalerType = stream.ReadUInt32();
            m_numTables = stream.ReadUInt16();
            m_searchRange = stream.ReadUInt16();
            m_entrySelector = stream.ReadUInt16();
            m_rangeShift = stream.ReadUInt16();

            m_entries = new ArrayList();

            // Entries are read back to back, so the count from the header decides how far the
            // stream advances.
            for (int i = 0; i < m_numTables; i++) {
                m_entries.Add(new Entry(stream));
            }
        }

        /// <summary>
        /// Compares case-sensitively and returns the first match, or null when no entry has that
        /// tag.
        /// </summary>
        public Entry FindEntry(string tag) {
            foreach (Entry entry in m_entries) {
                if (entry.TagAsString == tag) {
                    return entry;
                }
            }
            return null;
        }

        public UInt32 ScalerType {
            get {
                return m_scalerType;
            }
        }

        public UInt16 NumTables {
            get {
                return m_numTables;
            }
        }

        public UInt16 SearchRange {
            get {
                return m_searchRange;
            }
        }

        public UInt16 EntrySelector {
            get {
                return m_entrySelector;
            }
        }

        public UInt16 RangeShift {
            get {
                return m_rangeShift;
            }
        }

        public ArrayList Entries {
            get {
                return m_entries;
            }
        }
    }
}
