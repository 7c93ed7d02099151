/*
 * Loads DejaVu fonts from the system font folder and checks two readers: `Font` scales raw metrics
 * from 2048 font units into a 1000-unit glyph space and still works after a `BinaryFormatter`
 * round trip, while `TtfFont` exposes the parsed maxp, glyf, hhea and hmtx tables in raw font
 * units. The expected values match truncation toward zero, for example 1901 × 1000 / 2048 = 928.2
 * gives 928, and -483 × 1000 / 2048 = -235.8 gives -235.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Forms.Printing;
using Forms.Printing.Ttf;
using Xunit;

namespace Forms.Tests
{
    /// <summary>
    /// Expected values were read from the raw tables of the Debian DejaVu fonts with a separate script.
    /// </summary>
    public class FontTests
    {
        /// <summary>
        /// Every test reads its font from this absolute path, so the tests only pass where these
        /// fonts are installed there.
        /// </summary>
        private const string Dir = "/usr/share/fonts/truetype/dejavu/";

        [Fact]
        public void FontGivesMetricsInGlyphSpaceAndSurvivesBinaryFormatter()
        {
            var font = new Font(File.ReadAllBytes(Dir + "DejaVuSans.ttf"));
            Assert.Equal("DejaVuSans", font.Name);
            Assert.Equal(928, font.Ascent);              // 1901 / 2048 em
            Assert.Equal(-235, font.Descent);            // -483
            Assert.Equal(684, font.GetCharAdvanceWidth('A'));       // 1401
            // U+4E00 has no entry in the font's character map, so it falls back to the .notdef
            // glyph: 1229 × 1000 / 2048 = 600.1 gives 600.
            Assert.Equal(600, font.GetCharAdvanceWidth('\u4E00'));  // not mapped: .notdef, 1229

            var stream = new MemoryStream();
            // The deserialized copy must still answer width queries, so the parsed metrics have to
            // be carried in the serialized state.
            new BinaryFormatter().Serialize(stream, font);
            stream.Position = 0;
            Assert.Equal(684, ((Font)new BinaryFormatter().Deserialize(stream)).GetCharAdvanceWidth('A'));
        }

        /// <summary>
        /// The two files differ in loca offset format, so both code paths that locate glyph data
        /// are covered; the glyph count from maxp must equal the number of parsed glyf entries.
        /// </summary>
        [Theory]
        [InlineData("DejaVuSans.ttf", 6253, 1384)]           // long loca offsets
        [InlineData("DejaVuSans-ExtraLight.ttf", 2032, 1333)] // short loca offsets
        public void TtfFontReadsGlyphsAndNames(string file, int glyphs, int xMaxOfA)
        {
            var ttf = new TtfFont(File.OpenRead(Dir + file));
            Assert.Equal(glyphs, ttf.MaxpTable.NumGlyphs);
            Assert.Equal(glyphs, ttf.GlyfTable.Glyfs.Count);

            // 'A' maps to glyph index 36 in both fonts; only its xMax differs between the two
            // weights.
            var a = ttf.GetGlyf('A');
            Assert.Equal(36, a.Index);
            Assert.Equal("A", a.Name);
            Assert.Equal(2, a.NumberOfContours);
            Assert.Equal(11, a.Points.Count);
            Assert.Equal(xMaxOfA, a.XMax);
            Assert.Equal("Euro", ttf.GetGlyf('\u20AC').Name);
        }

        [Fact]
        public void GlyphsPastTheHorizontalMetricsTakeTheLastAdvance()
        {
            var ttf = new TtfFont(File.OpenRead(Dir + "DejaVuSans.ttf"));
            // Only the first 6238 glyphs have their own hmtx entry. Indexes 6238 through 6252
            // reuse the advance of the last entry, 6237, so both calls return 1508 raw font units.
            Assert.Equal(6238, ttf.HheaTable.NumberOfHMetrics);
            Assert.Equal(1508, ttf.HmtxTable.GetAdvanceWidth(6237));
            Assert.Equal(1508, ttf.HmtxTable.GetAdvanceWidth(6252));
        }
    }
}
