/*
 * Lays out a block of text into lines for PDF output and reports its size. The text is held as
 * inlines, which are runs and line breaks. Each measure pass rebuilds the private Line children
 * from those inlines for the given width, sizing every character by its font's advance width in
 * 1000-unit metrics scaled by the run size. The lines are then measured, stacked top to bottom by
 * InternalPosition with an x offset from the alignment, and each line draws its own parts. Measure
 * has to run before Position, because positioning walks the lines that BuildLines produced.
 * GetWidth separately gives the widest unwrapped line without building lines.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System;
using Forms.Printing.Pdf;

namespace Forms.Printing
{
    [Serializable]
    public sealed class Text : Element
    {
        /// <summary>
        /// Default font of the element; a line with no parts takes its height from this font and
        /// m_size.
        /// </summary>
        private readonly Font m_font;
        private readonly int m_size;
        /// <summary>
        /// When false, characters that overflow the width end the current run: the rest of that run
        /// is not laid out.
        /// </summary>
        private readonly bool m_wrap;
        private readonly bool m_underline;
        /// <summary>
        /// Read by InternalPosition for the line offset and by Line.InternalMeasure to decide on
        /// justification.
        /// </summary>
        private readonly TextAlignment m_alignment;

        /// <summary>
        /// Every inline that is not a LineBreak is cast to Run by BuildLines and GetWidth.
        /// </summary>
        private readonly Inline[] m_inlines;

        /// <summary>
        /// Cleared and refilled on every measure; also returned as Children.
        /// </summary>
        private readonly List<Line> m_lines;

        /// <summary>
        /// Splits the string on '\n' only, so "a\nb" becomes Run("a"), LineBreak, Run("b"), and an
        /// empty string gives one empty run.
        /// </summary>
        public Text(string text, Font font, bool underline, int size, Color foreground, TextAlignment alignment = TextAlignment.Left, bool wrap = false)
        {
            m_font = font;
            m_size = size;
            m_wrap = wrap;
            m_alignment = alignment;

            string[] strings = text.Split('\n');
            if (strings == null)
                strings = new string[] { };

            List<Inline> inlines = new List<Inline>();
            foreach (string s in strings)
            {
                // Puts a break between pieces, never before the first one.
                if (inlines.Count > 0)
                {
                    inlines.Add(new LineBreak());
                }
                inlines.Add(new Run(s, font, size, foreground, null, false));
            }
            m_inlines = inlines.ToArray();

            m_lines = new List<Line>();
        }

        /// <summary>
        /// The caller's array is stored as given, so a later change to it changes what the next
        /// measure lays out.
        /// </summary>
        public Text(Inline[] inlines, Font font, bool underline, int size, TextAlignment alignment, bool wrap)
        {
            m_font = font;
            m_size = size;
            m_wrap = wrap;
            m_underline = underline;
            m_alignment = alignment;
            m_inlines = inlines;

            m_lines = new List<Line>();
        }

        /// <summary>
        /// Holds the lines from the most recent measure, or none before the first one.
        /// </summary>
        internal override IEnumerable<Element> Children
        {
            get { return m_lines; }
        }

        /// <summary>
        /// Only fonts are collected, through each inline's own AddFonts; no bitmaps or shapes are
        /// added.
        /// </summary>
        internal override void RegisterResources(HashSet<Font> fonts, HashSet<Bitmap> bitmaps, HashSet<Shape> shapes)
        {
            foreach (Inline inline in m_inlines)
            {
                inline.AddFonts(fonts);
            }
        }

        /// <summary>
        /// One laid-out row: the parts are drawn left to right by moving the drawing origin, so the
        /// line needs no position of its own for them.
        /// </summary>
        [Serializable]
        private class Line : Element
        {
            private readonly Text m_text;
            /// <summary>
            /// Computed on first use and then cached, so every part has to be added before Baseline
            /// or drawing is first used; parts added later are not reflected.
            /// </summary>
            private readonly Lazy<double> m_baseline;

            private readonly List<LinePart> m_parts = new List<LinePart>();

            public List<LinePart> Parts
            {
                get { return m_parts; }
            }

            /// <summary>
            /// Extra space per character, set only when the line is justified; a new Line starts at
            /// 0, and every build makes new lines.
            /// </summary>
            double m_characterSpacing = 0;

            public Line(Text text)
            {
                CanClip = false;
                m_text = text;
                m_baseline = new Lazy<double>(ComputeBaseline, false);
            }

            public double Baseline { get { return m_baseline.Value; } }

            /// <summary>
            /// Takes the lowest scaled descent of all parts, starting at 0, so the result is never
            /// positive; for example, descent -200 at size 10 gives -2.0.
            /// </summary>
            double ComputeBaseline()
            {
                double baseline = 0.0;
                foreach (LinePart part in m_parts)
                {
                    baseline = Math.Min(baseline, (part.Run.Font.Descent / 1000.0) * part.Run.Size);
                }
                return baseline;
            }

            internal override IEnumerable<Element> Children
            {
                get { return Enumerable.Empty<Element>(); }
            }

            /// <summary>
            /// After each part the origin moves right by the part width plus spacing times its
            /// character count, so the next part starts where this one ended.
            /// </summary>
            protected override void InternalDraw(PdfContentBuilder builder)
            {
                foreach (LinePart part in m_parts)
                {
                    // The background rectangle covers the part width and the full line height,
                    // inside a push and pop so its fill colour does not carry over to the text.
                    if (part.Run.Background != null)
                    {
                        builder.PushState();
                        builder.SetFillColor(part.Run.Background.R, part.Run.Background.G, part.Run.Background.B);
                        builder.DrawRectangle(0,0, part.Width, ComputedSize.Height);
                        builder.Fill();
                        builder.PopState();
                    }

                    builder.SetFillColor(part.Run.Foreground.R, part.Run.Foreground.G, part.Run.Foreground.B);

                    // Line height plus the non-positive baseline; for example, height 12 and
                    // baseline -2 move the text origin by 10.
                    double descent = ComputedSize.Height + m_baseline.Value;
                    builder.Translate(0, descent);
                    if (part.Run.Underline)
                    {
                        // The underline is filled in the foreground colour set just above, at 10%
                        // of the line height and 5% of it thick.
                        builder.DrawRectangle(0, ComputedSize.Height * 0.1, part.Width, ComputedSize.Height * 0.05);
                        builder.Fill();
                    }
                    builder.DrawString(0, 0, part.Text, part.Run.Font, part.Run.Size, m_characterSpacing);
                    // Undoes the vertical move in the same step as the horizontal advance, so
                    // vertical offsets do not build up from part to part.
                    builder.Translate(part.Width +( part.Text.Length * m_characterSpacing), -descent);
                }
            }

            /// <summary>
            /// Height is the tallest part and width is the sum of the part widths. An empty line
            /// gets the Text's default font height; for example, ascent 800, descent -200 and size
            /// 10 give 10.
            /// </summary>
            protected override Size InternalMeasure(double width)
            {
                if (m_parts.Count == 0)
                {
                    return new Size(0, (m_text.m_font.Ascent - m_text.m_font.Descent) / 1000.0 * m_text.m_size);
                }

                double maxHeight = 0;
                double totalWidth = 0;

                int totalLength = 0;

                foreach (LinePart part in m_parts)
                {
                    totalLength += part.Text.Length;

                    maxHeight = Math.Max(maxHeight, part.Height);
                    totalWidth += part.Width;
                }

                // Justification is applied only when the parts hold more characters than there
                // are parts (the spacing is divided by the difference) and the gap is at most 20%
                // of the width, so short last lines stay ragged. Example: width 100, text 85 wide
                // with 16 chars in 1 part gives spacing 15/15 = 1.0.
                if (totalLength > m_parts.Count)
                {
                    if (m_text.m_alignment == TextAlignment.Justify)
                    {
                        double remainder = width - totalWidth;

                        if (remainder <= width * 0.20)
                        {
                            // totalLength minus the part count is the number of gaps the spacing
                            // is spread over.
                            m_characterSpacing = remainder /(totalLength - (m_parts.Count));
                            return new Size(width, maxHeight);
                        }
                    }
                }
              
                return new Size(totalWidth, maxHeight);
            }

            /// <summary>
            /// Nothing to place here, because the parts are positioned by translation while
            /// drawing.
            /// </summary>
            protected override void InternalPosition()
            {
            }
        }

        /// <summary>
        /// A slice of one run's text that sits on one line.
        /// </summary>
        [Serializable]
        private class LinePart
        {
            private readonly Run m_run;
            private readonly string m_text;
            private readonly double m_width;

            public double Spacing { get; set; }

           

            /// <summary>
            /// The width is computed once from the advance widths; for example, two characters of
            /// 500 units at size 12 give 12.
            /// </summary>
            public LinePart(Run run, string text)
            {
                m_run = run;
                m_text = text;

                double width = 0;
                foreach (char c in text)
                {
                    width += run.Font.GetCharAdvanceWidth(c);
                }
                m_width = (width / 1000.0) * (run.Size);
            }

            public Run Run
            {
                get { return m_run; }
            }

            public string Text
            {
                get { return m_text; }
            }

            public double Width
            {
                get { return m_width; }
            }

            /// <summary>
            /// Truncated to a whole number, so a line height of 11.8 counts as 11.
            /// </summary>
            public int Height
            {
                get { return (int)(((m_run.Font.Ascent - m_run.Font.Descent) / 1000.0) * m_run.Size); }
            }
        }

        /// <summary>
        /// Rebuilds m_lines for the width, so a text measured again does not keep its old lines.
        /// </summary>
        private void BuildLines(double width)
        {
            // Clearing first keeps lines from an earlier width from piling up.
            m_lines.Clear();
            // Layout our text

            Line currentLine = new Line(this);

            // Carries across runs on the same line; it resets only at a LineBreak or after a wrap.
            double currentLineWidth = 0;

            // tempList holds the characters pending for the current part; text holds the rest of
            // the run reversed, so the next character comes off the end.
            List<Char> tempList = new List<char>();
            List<Char> text = new List<char>();

            foreach (Inline inline in m_inlines)
            {
                if (inline is LineBreak)
                {
                    m_lines.Add(currentLine);
                    currentLine = new Line(this);

                    currentLineWidth = 0;
                }
                else
                {
                    Run run = (Run)inline;
                    Font font = run.Font;

                    text.Clear();
                    tempList.Clear();

                    // Reversing lets characters pushed back during a wrap be appended and come out
                    // again first, in their original order.
                    text.AddRange(run.Text.Reverse());
                    while (text.Count > 0)
                    {
                        char c = text[text.Count - 1];
                        text.RemoveAt(text.Count - 1);

                        double charWidth = (font.GetCharAdvanceWidth(c) / 1000.0) * (run.Size);

                        // When a character overflows the line, the wrap loop walks back through
                        // the pending characters to the last whitespace, or to a punctuation mark
                        // that stays on the line. The characters after that point are pushed back
                        // to start the next line. If there is no break point, the pending text
                        // moves whole to the next line when earlier runs began this one, and is
                        // otherwise cut at the overflowing character, which stays on the line
                        // when nothing else does.
                        if (currentLineWidth + charWidth > width)
                        {
                            // Example: width fits "abcd", run "ab cd e". When 'e' does not fit,
                            // the walk pushes 'e', 'd' and 'c' back and stops at the space, which
                            // is dropped. The part is "ab" and the next line starts with "cd".
                            if (m_wrap)
                            {
                                bool first = true;
                                int pending = tempList.Count;
                                while (true)
                                {
                                    if (Char.IsWhiteSpace(c))
                                    {
                                        break;
                                    }
                                    else if (!first && Char.IsPunctuation(c))
                                    {
                                        tempList.Add(c);
                                        break;
                                    }
                                    else if (tempList.Count > 0)
                                    {
                                        text.Add(c);
                                        c = tempList[tempList.Count - 1];
                                        tempList.RemoveAt(tempList.Count - 1);
                                    }
                                    else
                                    {
                                        text.Add(c);
                                        // Example: width fits "abc", run "abcd" on an empty line.
                                        // The walk pushes 'd', 'c', 'b' and 'a' back, then pulls
                                        // the 3 pending characters out again, giving "abc" here
                                        // and "d" on the next line.
                                        for (int i = currentLine.Parts.Count > 0 ? 0 : Math.Max(pending, 1); i > 0; i--)
                                        {
                                            tempList.Add(text[text.Count - 1]);
                                            text.RemoveAt(text.Count - 1);
                                        }
                                        break;
                                    }

                                    first = false;
                                }

                                // The part may be empty when the whole pending text moved on; it
                                // is still added before the line is closed.
                                currentLine.Parts.Add(new LinePart(run, new string(tempList.ToArray())));
                                m_lines.Add(currentLine);
                                currentLine = new Line(this);

                                currentLineWidth = 0;
                                tempList.Clear();
                            }
                            else
                                break;
                        }
                        else
                        {
                            tempList.Add(c);
                            currentLineWidth += charWidth;
                        }
                    }

                    // Whatever is left of the run becomes a part on the current line; an empty run
                    // adds no part.
                    if (tempList.Count > 0)
                    {
                        currentLine.Parts.Add(new LinePart(run, new string(tempList.ToArray())));
                        tempList.Clear();
                    }
                }
            }

            // The last line is always added, so even text with no inlines yields one line with the
            // default font height.
            m_lines.Add(currentLine);
        }



        /// <summary>
        /// Adds the widths of consecutive runs until a LineBreak, ignoring any width limit, and
        /// returns the largest total. With no inlines the list is empty and Max throws.
        /// </summary>
        public double GetWidth()
        {
            double currentLineWidth = 0;

            List<double> longestLines = new List<double>();

            List<Char> tempList = new List<char>();
            List<Char> text = new List<char>();

            foreach (Inline inline in m_inlines)
            {
                if (inline is LineBreak)
                {
                    currentLineWidth = 0;
                    // Records 0 for the new line, so a trailing break counts as an empty line.
                    longestLines.Add(0);
                }
                else
                {
                    Run run = (Run)inline;
                    Font font = run.Font;

                    text.Clear();
                    tempList.Clear();

                    text.AddRange(run.Text.Reverse());
                    while (text.Count > 0)
                    {
                        char c = text[text.Count - 1];
                        text.RemoveAt(text.Count - 1);

                        double charWidth = (font.GetCharAdvanceWidth(c) / 1000.0) * (run.Size);

                        {
                            tempList.Add(c);
                            currentLineWidth += charWidth;
                        }
                    }

                    if (tempList.Count > 0)
                    {
                        tempList.Clear();
                    }

                    longestLines.Add(currentLineWidth);
                }
            }

            return longestLines.Max();
        }

        /// <summary>
        /// Every line is measured at the full width, so justified lines report exactly that width.
        /// </summary>
        protected override Size InternalMeasure(double width)
        {
            BuildLines(width);

            // Measure our lines

            double totalHeight = 0;
            double maxWidth = 0;
            foreach (Line line in m_lines)
            {
                line.Measure(width);
                totalHeight += line.ComputedSize.Height;
                maxWidth = Math.Max(maxWidth, line.ComputedSize.Width);
            }

            // The reported width is capped at the available width.
            return new Size(Math.Min(maxWidth, width), totalHeight);
        }

        protected override void InternalPosition()
        {
            double y = 0;
            foreach (Line line in m_lines)
            {
                // Free space on this line. Center halves it, Left and Justify set it to 0, and any
                // other alignment keeps all of it, pushing the line to the right edge.
                double x = ComputedSize.Width - line.ComputedSize.Width;
                if (m_alignment == TextAlignment.Center)
                {
                    x /= 2.0;
                }
                else if (m_alignment == TextAlignment.Left)
                {
                    x = 0.0;
                }
                else if (m_alignment == TextAlignment.Justify)
                {
                    x = 0.0;
                }

                line.Position(AbsoluteMatrix.Translate(x, y));

                // Lines stack in order, each starting below the previous one by its measured
                // height.
                y += line.ComputedSize.Height;
            }
        }

        /// <summary>
        /// Text emits no content of its own; only its Line children produce output.
        /// </summary>
        protected override void InternalDraw(PdfContentBuilder builder)
        {
        }
    }
}
