/*
 * Tests the Forms.Printing layout engine and its PDF writer. Some tests write a whole Document and
 * parse the PDF back using Object, which finds an object through the cross-reference table, and
 * Content, which extracts and inflates a stream; CommonTests uses both for its chart checks. Other
 * tests call Measure, then Position, then Draw or GetNextStop on single elements, drawing into a
 * PdfContentBuilder that maps each font to a resource name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Forms.Printing;
using Forms.Printing.Pdf;
using Xunit;
using Color = Forms.Printing.Color;
using Font = Forms.Printing.Font;
using Image = Forms.Printing.Image;
using Path = Forms.Printing.Path;
using Rectangle = Forms.Printing.Rectangle;

namespace Forms.Tests
{
    public class PrintingTests
    {
        /// <summary>
        /// The fonts are read from absolute system paths when the class is first used; if these
        /// files are missing, every test in the class fails.
        /// </summary>
        private static readonly Font s_regular = new Font(File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf"));
        private static readonly Font s_bold = new Font(File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/DejaVuSans-Bold.ttf"));

        private static string Words(int count)
        {
            // Produces numbered words such as "word0 word1", so each word can be located on its
            // own with \bwordN\b.
            return string.Join(" ", Enumerable.Range(0, count).Select(i => "word" + i));
        }

        /// <summary>
        /// The bytes of object n, located through the cross-reference table.
        /// </summary>
        internal static string Object(string pdf, int n)
        {
            // startxref gives the byte offset of the xref table; this works on a string because
            // the PDF was decoded as Latin-1, one character per byte.
            var xref = int.Parse(Regex.Match(pdf, @"startxref\r\n(\d+)").Groups[1].Value);
            // Cross-reference entries are 20 bytes each, beginning with the free entry for object
            // 0, so object n's entry starts 20*n later and opens with its 10-digit offset; object
            // 3, for example, starts 60 characters after entry 0.
            var offset = int.Parse(pdf.Substring(pdf.IndexOf("0000000000 65535 f\r\n", xref) + 20 * n, 10));
            return pdf.Substring(offset, pdf.IndexOf("endobj", offset) - offset);
        }

        internal static string Content(string stream)
        {
            // "stream\r\n" is 8 characters, so start points at the first data byte.
            var start = stream.IndexOf("stream\r\n") + 8;
            var bytes = Encoding.GetEncoding(28591).GetBytes(stream.Substring(start, stream.LastIndexOf("\r\nendstream") - start));
            if (!stream.Contains("/FlateDecode"))
            {
                return Encoding.GetEncoding(28591).GetString(bytes);
            }

            // Flate streams are zlib-wrapped, so the 2-byte zlib header is skipped so that
            // DeflateStream can read the raw deflate data; the trailing checksum is never read.
            var inflater = new DeflateStream(new MemoryStream(bytes, 2, bytes.Length - 2), CompressionMode.Decompress);
            return new StreamReader(inflater, Encoding.GetEncoding(28591)).ReadToEnd();
        }

        [Fact]
        public void DocumentWritesPagesThatAPdfReaderCanFollow()
        {
            var bitmap = new Bitmap(4, 2);
            bitmap.SetPixel(0, 0, System.Drawing.Color.Red);
            // A shape drawn with a single black line from (0, 0) to (10, 10).
            var shape = new Shape(10, 10, new Path(Color.Black, null, new Forms.Printing.Point(0, 0), new LineTo(10, 10)));
            var grid = new Grid(new[] { 1.0, 2.0 }, new Element[]
            {
                new Text("Bold heading", s_bold, false, 14, Color.Black), new Drawing(shape, 20),
                new Image(bitmap, 40), new Text(Words(800), s_regular, false, 10, Color.Black, TextAlignment.Justify, true),
            }, new[] { Color.White, null, null, null }, new[] { GridLine.Bottom, GridLine.None, GridLine.Top, GridLine.Left }, Color.Black);
            // 800 justified words overflow the first page, which is why the document is expected
            // to have two pages.
            var document = new Document { Margin = 28, Content = grid };

            var stream = new MemoryStream();
            document.WriteTo(stream);
            var pdf = Encoding.GetEncoding(28591).GetString(stream.ToArray());

            Assert.StartsWith("%PDF-1.4\r\n", pdf);
            Assert.EndsWith("%%EOF", pdf);
            Assert.StartsWith("xref", pdf.Substring(int.Parse(Regex.Match(pdf, @"startxref\r\n(\d+)").Groups[1].Value)));
            var trailer = Regex.Match(pdf, @"trailer\r\n<< /Size (\d+) /Root (\d+) 0 R");
            Assert.Contains("/Type /Catalog", Object(pdf, int.Parse(trailer.Groups[2].Value)));
            var size = int.Parse(trailer.Groups[1].Value);
            // Each object from 1 to Size - 1 must begin with its own header, which confirms that
            // every offset in the xref table is correct.
            for (int i = 1; i < size; i++)
            {
                Assert.StartsWith(i + " 0 obj\r\n", Object(pdf, i));
            }

            // Each font is embedded once, however much text uses it.
            Assert.Equal(new[] { "DejaVuSans", "DejaVuSans-Bold" }, Regex.Matches(pdf, @"/Type /Font /Subtype /TrueType /BaseFont /([\w-]+)").Cast<Match>().Select(m => m.Groups[1].Value).OrderBy(n => n));
            Assert.Contains("/Type /Pages /Count 2 ", pdf);
            var pages = Regex.Matches(pdf, @"/Type /Page .*?/Contents (\d+) 0 R").Cast<Match>().Select(m => Content(Object(pdf, int.Parse(m.Groups[1].Value)))).ToArray();
            Assert.Equal(2, pages.Length);
            Assert.Contains("(Bold heading) Tj", pages[0]);
            Assert.Contains("/S0 Do", pages[0]);
            Assert.Contains("/I0 Do", pages[0]);
            Assert.Matches(@"word799\) Tj", pages[1]);
            // Text lines cannot be clipped, so each word is drawn on one page only.
            Assert.All(Enumerable.Range(0, 800), i => Assert.Single(pages, p => Regex.IsMatch(p, $@"\bword{i}\b")));
        }

        [Fact]
        public void PageBreaksStayOnThePageAndFallBetweenTextLines()
        {
            var text = new Text(Words(60), s_regular, false, 10, Color.Black, TextAlignment.Left, true);
            var grid = new Grid(new[] { 1.0, 1.0 }, new Element[] { text, new Square(10, 400, Color.Black) });
            // Measure and then Position must run before GetNextStop, which relies on the computed
            // sizes and positions.
            grid.Measure(200);
            grid.Position(Matrix.Identity);
            const int lineHeight = 11; // (ascent 928 - descent -235) / 1000 * 10, truncated

            Assert.Equal(0, text.ComputedSize.Height % lineHeight);
            Assert.InRange(text.ComputedSize.Height, 100, 350);
            for (int bottom = 1; bottom < 450; bottom++)
            {
                // Asks where a page ending at height bottom should stop.
                var stop = grid.GetNextStop(new Rectangle(0, 0, 200, bottom));
                // Inside the text, a page ends at the top of the line it would cut; below it the
                // square, which can be clipped, is cut at the page bottom.
                Assert.Equal(bottom < text.ComputedSize.Height ? bottom / lineHeight * lineHeight : bottom, stop);
            }
        }

        [Fact]
        public void TextMeasuredTwiceKeepsItsLinesAndJustifiesOneLetterRuns()
        {
            var text = new Text(Words(30), s_regular, false, 10, Color.Black, TextAlignment.Left, true);
            text.Measure(100);
            var height = text.ComputedSize.Height;
            // Measuring again at the same width gives the same height, so Measure does not build
            // on the lines left by an earlier call.
            text.Measure(100);
            Assert.Equal(height, text.ComputedSize.Height);

            var letters = new Text(new Inline[] { new Run("a", s_regular, 10, Color.Black, null, false), new Run("b", s_bold, 10, Color.Black, null, false) }, s_regular, false, 10, TextAlignment.Justify, false);
            // Advances are in thousandths of an em, so at 10 points dividing by 100 gives width;
            // the line is 10% wider than "a" plus "b", so both letters fit with some slack to
            // spread.
            letters.Measure((s_regular.GetCharAdvanceWidth('a') + s_bold.GetCharAdvanceWidth('b')) / 100.0 * 1.1);
            letters.Position(Matrix.Identity);
            var builder = new PdfContentBuilder(new Dictionary<Font, string> { { s_regular, "F0" }, { s_bold, "F1" } }, null, null);
            letters.Draw(builder, new Rectangle(0, 0, 100, 100));
            // Justification spreads the slack as character spacing (the Tc operator); the value
            // must be non-negative and below 10.
            var spacing = Regex.Match(Encoding.ASCII.GetString(builder.ToArray()), @"(\S+) Tc").Groups[1].Value;
            Assert.InRange(double.Parse(spacing, CultureInfo.InvariantCulture), 0.0, 10.0);
        }

        [Fact]
        public void WrappingCutsAWordLongerThanTheLineAndLosesNoLetter()
        {
            string Parts(Text text, double width)
            {
                text.Measure(width);
                text.Position(Matrix.Identity);
                var builder = new PdfContentBuilder(new Dictionary<Font, string> { { s_regular, "F0" } }, null, null);
                text.Draw(builder, new Rectangle(0, 0, 1000, 1000));
                // Joins every string shown with Tj, in drawing order, using "|".
                return string.Join("|", Regex.Matches(Encoding.ASCII.GetString(builder.ToArray()), @"\((.*?)\) Tj").Cast<Match>().Select(m => m.Groups[1].Value));
            }
            double Width(string text) => text.Sum(c => s_regular.GetCharAdvanceWidth(c)) / 100.0;

            // A line just narrower than five m's holds four, so ten m's split as 4, 4 and 2 with
            // no letter lost.
            Assert.Equal("mmmm|mmmm|mm", Parts(new Text(new string('m', 10), s_regular, false, 10, Color.Black, TextAlignment.Left, true), Width("mmmmm") - 1));
            // The second run overflows the line that the first began: it moves whole to the next line.
            var runs = new Text(new Inline[] { new Run("aaaa ", s_regular, 10, Color.Black, null, false), new Run("mm", s_regular, 10, Color.Black, null, false) }, s_regular, false, 10, TextAlignment.Left, true);
            // "aaaa mm" is one unit too wide, so "mm" moves whole to a new line; the expected
            // output also contains an empty shown string between the two runs.
            Assert.Equal("aaaa ||mm", Parts(runs, Width("aaaa mm") - 1));
        }
    }
}
