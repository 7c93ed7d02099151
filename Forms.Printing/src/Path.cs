/*
 * Describes a vector path from a start point through straight and cubic Bezier segments, and draws
 * it with optional fill and stroke colours. Draw passes the coordinates to the builder unchanged,
 * with no y flip. It wraps the drawing in a saved graphics state, so the colours set here don't
 * affect later drawing. PathSegment is the base class that LineTo and BezierTo extend.
 */
namespace Forms.Printing
{
    using System;

    using Forms.Printing.Pdf;

    [Serializable]
    public sealed class Path
    {
        private readonly Color m_stroke;
        private readonly Color m_fill;
        private readonly Point m_start;
        private readonly PathSegment[] m_segments;

        public Path(Color stroke, Color fill, Point start, params PathSegment[] segments)
        {
            m_stroke = stroke;
            m_fill = fill;
            m_start = start;
            m_segments = segments;
        }

        internal void Draw(PdfContentBuilder builder)
        {
            builder.PushState();

            builder.MoveTo(m_start.X, m_start.Y);

            // Segment types other than LineTo and BezierTo are passed over and add nothing to the
            // path.
            foreach (var segment in m_segments)
            {
                if (segment is LineTo line)
                {
                    var p = line.Point;
                    builder.LineTo(p.X, p.Y);
                }
                else if (segment is BezierTo bezier)
                {
                    var c1 = bezier.Control1;
                    var c2 = bezier.Control2;
                    var p = bezier.Point;
                    builder.BezierTo(c1.X, c1.Y, c2.X, c2.Y, p.X, p.Y);
                }
            }

            // A null colour skips that operation; fill is applied before stroke.
            if (m_fill != null)
            {
                builder.SetFillColor(m_fill.R, m_fill.G, m_fill.B);
                builder.Fill();
            }

            if (m_stroke != null)
            {
                builder.SetStrokeColor(m_stroke.R, m_stroke.G, m_stroke.B);
                builder.Stroke();
            }

            builder.PopState();
        }
    }

    [Serializable]
    public abstract class PathSegment
    {
        /// <summary>
        /// The protected constructor means that only subclasses can create segments.
        /// </summary>
        protected PathSegment()
        {
        }
    }

    [Serializable]
    public sealed class LineTo : PathSegment
    {
        public Point Point { get; private set; }

        public LineTo(Point point)
        {
            this.Point = point;
        }

        public LineTo(double x, double y)
        {
            this.Point = new Point(x, y);
        }
    }

    [Serializable]
    public sealed class BezierTo : PathSegment
    {
        public Point Control1 { get; private set; }

        public Point Control2 { get; private set; }

        public Point Point { get; private set; }

        /// <summary>
        /// The two control points come first, then the end point, matching the order that the
        /// builder's BezierTo takes.
        /// </summary>
        public BezierTo(Point control1, Point control2, Point point)
        {
            this.Control1 = control1;
            this.Control2 = control2;
            this.Point = point;
        }

        public BezierTo(double c1x, double c1y, double c2x, double c2y, double x, double y)
        {
            this.Control1 = new Point(c1x, c1y);
            this.Control2 = new Point(c2x, c2y);
            this.Point = new Point(x, y);
        }
    }
}
