using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace Forms.Printing.Pdf
{
    /// <summary>
    /// Writes the operators of a PDF content stream. Fonts, images and shapes are named through the
    /// resource maps given to the constructor; a map may be null when the stream uses none.
    /// </summary>
    public sealed class PdfContentBuilder
    {
        private readonly Dictionary<Font, string> m_fonts;
        private readonly Dictionary<Bitmap, string> m_images;
        private readonly Dictionary<Shape, string> m_shapes;

        private readonly MemoryStream m_stream = new MemoryStream();

        /// <summary>
        /// The path being built. Its operators are only written with the painting operator, so
        /// colour changes made while a path is built land before it, where PDF allows them.
        /// </summary>
        private readonly StringBuilder m_path = new StringBuilder();

        /// <summary>
        /// The last filled path, kept so that a Stroke right after a Fill paints the same path.
        /// </summary>
        private string m_filledPath = string.Empty;

        public PdfContentBuilder(Dictionary<Font, string> fonts, Dictionary<Bitmap, string> images, Dictionary<Shape, string> shapes)
        {
            m_fonts = fonts;
            m_images = images;
            m_shapes = shapes;
        }

        /// <summary>
        /// Writes numbers and an operator as one line, e.g. "1 0 0 1 10 20 cm".
        /// </summary>
        private void Write(string op, params double[] numbers)
        {
            foreach (double number in numbers)
            {
                StreamUtils.Write(m_stream, PdfReal.Format(number));
                StreamUtils.Write(m_stream, ' ');
            }

            StreamUtils.Write(m_stream, op);
            StreamUtils.Write(m_stream, '\n');
        }

        private void AddToPath(string op, params double[] numbers)
        {
            foreach (double number in numbers)
            {
                m_path.Append(PdfReal.Format(number)).Append(' ');
            }

            m_path.Append(op).Append('\n');
        }

        /// <summary>
        /// Writes the current path followed by its painting operator, and starts a new path.
        /// </summary>
        private void Paint(string op)
        {
            StreamUtils.Write(m_stream, m_path.ToString());
            Write(op);
            m_path.Clear();
        }

        public void PushState()
        {
            Write("q");
        }

        public void PopState()
        {
            Write("Q");
        }

        public void Translate(double dx, double dy)
        {
            Write("cm", 1, 0, 0, 1, dx, dy);
        }

        public void Scale(double sx, double sy)
        {
            Write("cm", sx, 0, 0, sy, 0, 0);
        }

        /// <summary>
        /// Concatenates the matrix to the current transformation.
        /// </summary>
        public void Transform(Matrix matrix)
        {
            Write("cm", matrix.A, matrix.B, matrix.C, matrix.D, matrix.E, matrix.F);
        }

        /// <summary>
        /// Components run from 0 to 1.
        /// </summary>
        public void SetFillColor(double r, double g, double b)
        {
            Write("rg", r, g, b);
        }

        public void SetStrokeColor(double r, double g, double b)
        {
            Write("RG", r, g, b);
        }

        public void SetThickness(double thickness)
        {
            Write("w", thickness);
        }

        public void SetRoundedLineJoin()
        {
            Write("1 j");
        }

        public void MoveTo(double x, double y)
        {
            AddToPath("m", x, y);
        }

        public void LineTo(double x, double y)
        {
            AddToPath("l", x, y);
        }

        public void BezierTo(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            AddToPath("c", x1, y1, x2, y2, x3, y3);
        }

        /// <summary>
        /// A negative height draws the rectangle downward from y, with the opposite winding.
        /// </summary>
        public void DrawRectangle(double x, double y, double width, double height)
        {
            AddToPath("re", x, y, width, height);
        }

        /// <summary>
        /// Fills the path with the non-zero winding rule.
        /// </summary>
        public void Fill()
        {
            m_filledPath = m_path.ToString();
            Paint("f");
        }

        /// <summary>
        /// Strokes the path; with no path built since the last Fill, strokes the filled one.
        /// </summary>
        public void Stroke()
        {
            if (m_path.Length == 0)
            {
                m_path.Append(m_filledPath);
            }

            m_filledPath = string.Empty;
            Paint("S");
        }

        /// <summary>
        /// Intersects the clipping area with the path, which is not painted.
        /// </summary>
        public void Clip()
        {
            m_filledPath = string.Empty;
            Paint("W n");
        }

        /// <summary>
        /// Draws a string with its baseline at (x, y). The text matrix flips y back, because the
        /// page content is drawn upside down (see Document), and the text is written in WinAnsi
        /// bytes as PdfString writes them.
        /// </summary>
        public void DrawString(double x, double y, string text, Font font, int size, double charSpacing)
        {
            Write("BT");
            StreamUtils.Write(m_stream, "/" + m_fonts[font] + " ");
            Write("Tf", size);
            Write("Tc", charSpacing);
            Write("Tm", 1, 0, 0, -1, x, y);
            new PdfString(text).WriteTo(m_stream);
            Write(" Tj");
            Write("ET");
        }

        /// <summary>
        /// Places the shape's Form XObject in the box. Shapes are drawn with y upward, so the box
        /// is flipped: the shape's (0, 0) lands at the box's bottom-left corner (x, y + height).
        /// </summary>
        public void DrawShape(double x, double y, double width, double height, Shape shape)
        {
            PushState();
            Write("cm", width / shape.Width, 0, 0, -height / shape.Height, x, y + height);
            Write("/" + m_shapes[shape] + " Do");
            PopState();
        }

        /// <summary>
        /// Places the image XObject in the box; the image's first row is at the top (y).
        /// </summary>
        public void DrawImage(double x, double y, double width, double height, Bitmap bitmap)
        {
            PushState();
            Write("cm", width, 0, 0, -height, x, y + height);
            Write("/" + m_images[bitmap] + " Do");
            PopState();
        }

        public byte[] ToArray()
        {
            return m_stream.ToArray();
        }
    }
}
