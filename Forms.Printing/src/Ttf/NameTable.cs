/*
 * Reads the name table and picks the font name. The stream must be at the table start, since that
 * position is captured first. The header and all records are read in sequence. Each record's
 * string is then read from the table start plus stringOffset plus the record's offset. FontName is
 * the first record with platform 1 and name id 6, the PostScript name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Forms.Printing.Ttf {
    /// <summary>
    /// Encapsulates the name table
    /// </summary>
    [Serializable]
    public class NameTable {
        /// <summary>
        /// One name record. Value is filled by the table constructor after all records have been
        /// read.
        /// </summary>
        [Serializable]
        private class Record {
            private readonly ushort m_platformID;
            private readonly ushort m_platformSpecificID;
            private readonly ushort m_languageID;
            private readonly ushort m_nameID;
            private readonly ushort m_length;
            private readonly ushort m_offset;

            public Record(TtfStream stream) {
                m_platformID = stream.ReadUInt16();
                m_platformSpecificID = stream.ReadUInt16();
                m_languageID = stream.ReadUInt16();
                m_nameID = stream.ReadUInt16();
                m_length = stream.ReadUInt16();
                m_offset = stream.ReadUInt16();
            }

            public ushort PlatformId {
                get {
                    return m_platformID;
                }
            }

            public ushort NameId {
                get {
                    return m_nameID;
                }
            }

            public ushort Length {
                get {
                    return m_length;
                }
            }

            public ushort Offset {
                get {
                    return m_offset;
                }
            }

            public string Value {
                get;
                set;
            }
        }

        private readonly List<Record> m_records;

        private readonly ushort m_version;
        private readonly ushort m_count;
        private readonly ushort m_stringOffset;

        public String FontName
        {
            get
            {
                return m_fontName;
            }
        }

        private readonly String m_fontName;

        /// <summary>
        /// Initialize a new NameTable
        /// </summary>
        /// <param name="stream"></param>
        public NameTable(TtfStream stream) {
            uint position = stream.Position;

            m_records = new List<Record>();

            m_version = stream.ReadUInt16();
            m_count = stream.ReadUInt16();
            m_stringOffset = stream.ReadUInt16();

            // All records are read before any seek, because seeking to the strings moves the
            // stream away from the record array.
            for (int i = 0; i < m_count; i++) {
                m_records.Add(new Record(stream));
            }

            position += m_stringOffset;
            foreach (Record record in m_records) {
                stream.Seek(position + record.Offset);

                // Reads exactly Length bytes as ASCII.
                record.Value = stream.ReadASCIIString(record.Length);
            }

            // Null when no record has platform 1 and name id 6.
            m_fontName = m_records.Where(r => r.PlatformId == 1 && r.NameId == 6).Select(r => r.Value).FirstOrDefault();
        }
    }
}
