/*
 * Parses a TrueType font from a stream. It reads the table directory, then seeks to each table in
 * a fixed order. A plain Exception naming the first missing table is thrown. The order matters:
 * hhea comes before hmtx, head and maxp before loca, and loca before glyf, because each later
 * table is built from the earlier ones. Every glyph is then named from the post table, and the
 * stream is closed. GetGlyf maps a character through cmap and falls back to glyph 0 when the index
 * lies past the glyph list.
 */
using System;
using System.IO;

namespace Forms.Printing.Ttf {
    /// <summary>
    /// Encapsulates a Truetype FontFile
    /// </summary>
    [Serializable]
    public class TtfFont {
        private readonly FontDirectory m_fontDirectory;
        private readonly HeadTable m_headTable;
        private readonly MaxpTable m_maxpTable;
        private readonly LocaTable m_locaTable;
        private readonly GlyfTable m_glyfTable;
        private readonly CmapTable m_cmapTable;
        private readonly PostTable m_postTable;
        private readonly HheaTable m_hheaTable;
        private readonly HmtxTable m_hmtxTable;
        private readonly NameTable m_nameTable;

        /// <summary>
        /// Cmap gives 0 for an unmapped character, so such a character also gets glyph 0.
        /// </summary>
        public Glyf GetGlyf(char c) {
            int index = m_cmapTable.GetGlyphIndex(c);
            if (index >= m_glyfTable.Glyfs.Count) {
                index = 0;
            }
            return (Glyf)m_glyfTable.Glyfs[index];
        }

        public HeadTable HeadTable {
            get {
                return m_headTable;
            }
        }

        public MaxpTable MaxpTable {
            get {
                return m_maxpTable;
            }
        }

        public LocaTable LocaTable {
            get {
                return m_locaTable;
            }
        }

        public GlyfTable GlyfTable {
            get {
                return m_glyfTable;
            }
        }

        public CmapTable CmapTable {
            get {
                return m_cmapTable;
            }
        }

        public PostTable PostTable {
            get {
                return m_postTable;
            }
        }

        public HheaTable HheaTable {
            get {
                return m_hheaTable;
            }
        }

        public HmtxTable HmtxTable	{
            get {
                return m_hmtxTable;
            }
        }

        public NameTable NameTable {
            get {
                return m_nameTable;
            }
        }

        public TtfFont(Stream stream) {
            TtfStream tfs = new TtfStream(stream);

            // Read the font directory table
            m_fontDirectory = new FontDirectory(tfs);

            // Read the head table
            FontDirectory.Entry entry = m_fontDirectory.FindEntry("head");
            if (entry != null) {
                tfs.Seek(entry.Offset);
                m_headTable = new HeadTable(tfs);
            }
            else {
                throw new Exception("Head table missing");
            }

            // Read the hhea table
            entry = m_fontDirectory.FindEntry("hhea");
            if (entry != null) {
                tfs.Seek(entry.Offset);
                m_hheaTable = new HheaTable(tfs);
            }
            else {
                throw new Exception("Hhea table missing");
            }

            // Read the name table
            entry = m_fontDirectory.FindEntry("name");
            if (entry != null) {
                tfs.Seek(entry.Offset);
                m_nameTable = new NameTable(tfs);
            }
            else {
                throw new Exception("Name table missing");
            }

            // Read the hmtx table
            entry = m_fontDirectory.FindEntry("hmtx");
            if (entry != null) {
                tfs.Seek(entry.Offset);
                m_hmtxTable = new HmtxTable(tfs, m_hheaTable);
            }
            else {
                throw new Exception("Hmtx table missing");
            }

            // Read the maxp table
            entry = m_fontDirectory.FindEntry("maxp");
            if (entry != null) {
                tfs.Seek(entry.Offset);
                m_maxpTable = new MaxpTable(tfs);
            }
            else {
                throw new Exception("Maxp table missing");
            }

            // Read the loca table
            entry = m_fontDirectory.FindEntry("loca");
            if (entry != null) {
                tfs.Seek(entry.Offset);
                // IndexToLocFormat 0 is passed as true, which selects short loca offsets.
                m_locaTable = new LocaTable(tfs, m_maxpTable.NumGlyphs, (m_headTable.IndexToLocFormat == 0));
            }
            else {
                throw new Exception("Loca table missing");
            }

            // Read the glyf table
            entry = m_fontDirectory.FindEntry("glyf");
            if (entry != null) {
                tfs.Seek(entry.Offset);
                // The table offset is passed because loca offsets count from the start of the glyf
                // table.
                m_glyfTable = new GlyfTable(tfs, entry.Offset, m_locaTable);
            }
            else {
                throw new Exception("Glyf table missing");
            }

            // Read the cmap table
            entry = m_fontDirectory.FindEntry("cmap");
            if (entry != null) {
                tfs.Seek(entry.Offset);
                // The offset is passed because subtable offsets count from the start of the cmap
                // table.
                m_cmapTable = new CmapTable(tfs, entry.Offset);
            }
            else {
                throw new Exception("Cmap table missing");
            }

            // Read the post table
            entry = m_fontDirectory.FindEntry("post");
            if (entry != null) {
                tfs.Seek(entry.Offset);
                m_postTable = new PostTable(tfs);
            }
            else {
                throw new Exception("Post table missing");
            }

            // Glyph i takes the post table name for index i, so the post table must be read before
            // this loop.
            for (int i = 0; i < m_glyfTable.Glyfs.Count; i++) {
                ((Glyf)m_glyfTable.Glyfs[i]).Name = m_postTable.GetGlyphName((ushort)i);
            }

            // The caller's stream is closed, so it cannot be reused after construction.
            stream.Close();
        }
    }
}
