/*
 * Maps glyph indices to PostScript glyph names from a post table, read with the stream at the
 * table's start. The constructor reads the version and skips the fixed header fields. Only for
 * version 2.0 does it go on to read the per-glyph name indices and then the Pascal-string names
 * they refer to. GetGlyphName answers from the 258 standard Macintosh names for version 1.0 and
 * from the index array for 2.0, and returns null for any other version.
 */
using System;

namespace Forms.Printing.Ttf {
    /// <summary>
    /// Encapsulates the post table (glyph names only)
    /// </summary>
    [Serializable]
    public class PostTable {
        /// <summary>
        /// The 258 glyph names of the standard Macintosh character set, in their standard order
        /// </summary>
        private static readonly string[] s_macintoshNames = (
            ".notdef .null nonmarkingreturn space exclam quotedbl numbersign dollar percent ampersand " +
            "quotesingle parenleft parenright asterisk plus comma hyphen period slash zero one two three " +
            "four five six seven eight nine colon semicolon less equal greater question at " +
            "A B C D E F G H I J K L M N O P Q R S T U V W X Y Z " +
            "bracketleft backslash bracketright asciicircum underscore grave " +
            "a b c d e f g h i j k l m n o p q r s t u v w x y z " +
            "braceleft bar braceright asciitilde Adieresis Aring Ccedilla Eacute Ntilde Odieresis Udieresis " +
            "aacute agrave acircumflex adieresis atilde aring ccedilla eacute egrave ecircumflex edieresis " +
            "iacute igrave icircumflex idieresis ntilde oacute ograve ocircumflex odieresis otilde " +
            "uacute ugrave ucircumflex udieresis dagger degree cent sterling section bullet paragraph " +
            "germandbls registered copyright trademark acute dieresis notequal AE Oslash infinity " +
            "plusminus lessequal greaterequal yen mu partialdiff summation product pi integral " +
            "ordfeminine ordmasculine Omega ae oslash questiondown exclamdown logicalnot radical florin " +
            "approxequal Delta guillemotleft guillemotright ellipsis nonbreakingspace Agrave Atilde Otilde " +
            "OE oe endash emdash quotedblleft quotedblright quoteleft quoteright divide lozenge ydieresis " +
            "Ydieresis fraction currency guilsinglleft guilsinglright fi fl daggerdbl periodcentered " +
            "quotesinglbase quotedblbase perthousand Acircumflex Ecircumflex Aacute Edieresis Egrave " +
            "Iacute Icircumflex Idieresis Igrave Oacute Ocircumflex apple Ograve Uacute Ucircumflex Ugrave " +
            "dotlessi circumflex tilde macron breve dotaccent ring cedilla hungarumlaut ogonek caron " +
            "Lslash lslash Scaron scaron Zcaron zcaron brokenbar Eth eth Yacute yacute Thorn thorn minus " +
            "multiply onesuperior twosuperior threesuperior onehalf onequarter threequarters franc " +
            "Gbreve gbreve Idotaccent Scedilla scedilla Cacute cacute Ccaron ccaron dcroat").Split(' ');

        private readonly uint m_version;
        private readonly ushort[] m_glyphNameIndex;
        private readonly string[] m_names;

        /// <summary>
        /// Version 1.0 names the glyphs in the standard Macintosh order; version 2.0 gives each glyph
        /// an index, below 258 into the standard names, else into the Pascal strings that follow.
        /// Other versions carry no names.
        /// </summary>
        public PostTable(TtfStream stream) {
            // The version is a 16.16 fixed-point number, so 0x00010000 is 1.0 and 0x00020000 is
            // 2.0.
            m_version = stream.ReadUInt32();

            // italicAngle, underlinePosition, underlineThickness, isFixedPitch, minMemType42,
            // maxMemType42, minMemType1 and maxMemType1
            stream.Seek(stream.Position + 28);

            if (m_version == 0x00020000) {
                // The post table repeats its own glyph count here, and that count sizes the index
                // array.
                m_glyphNameIndex = new ushort[stream.ReadUInt16()];
                int count = 0;
                for (int i = 0; i < m_glyphNameIndex.Length; i++) {
                    m_glyphNameIndex[i] = stream.ReadUInt16();
                    // Only indexes of 258 and up need custom names, so the highest index minus 257
                    // gives how many to read. For example, indexes 258 and 260 give a count of
                    // max(1, 3) = 3. Standard indexes give 0 or less and leave the count
                    // unchanged.
                    count = Math.Max(count, m_glyphNameIndex[i] - 257);
                }

                m_names = new string[count];
                for (int i = 0; i < count; i++) {
                    // Each name is one length byte followed by that many ASCII bytes. Custom name
                    // k belongs to index 258 + k.
                    m_names[i] = stream.ReadASCIIString(stream.ReadUInt8());
                }
            }
        }

        /// <summary>
        /// Returns null when the glyph has no name.
        /// </summary>
        public string GetGlyphName(ushort index) {
            if (m_version == 0x00010000) {
                return index < s_macintoshNames.Length ? s_macintoshNames[index] : null;
            }
            // The version check comes first because the index array is only created for version
            // 2.0.
            if (m_version != 0x00020000 || index >= m_glyphNameIndex.Length) {
                return null;
            }
            int nameIndex = m_glyphNameIndex[index];
            // Index 260, for example, reads m_names[2].
            return nameIndex < 258 ? s_macintoshNames[nameIndex] : m_names[nameIndex - 258];
        }
    }
}
