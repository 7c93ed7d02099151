/*
 * Draws an open polyline in one colour and thickness with rounded joins. Points are given with y
 * measured upward from the bottom of the element's box, and InternalMeasure sizes that box to
 * cover all the points and the origin.
 */
namespace Forms.Printing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;

    using Forms.Printing.Pdf;

    [Serializable]
    public sealed class Line : Element
    {
        private readonly double m_thickness;
        private readonly Color m_color;
        private readonly Point[] m_points;

        public Line(Color color, double thickness, params Point[] points)
        {
            m_color = color;
            m_thickness = thickness;
            m_points = points;
        }

        internal override IEnumerable<Element> Children => Enumerable.Empty<Element>();

        /// <summary>
        /// The box always includes the origin: points (10, 5) and (30, 20) give 30 by 20, not 20 by
        /// 15; adding a point at x = -5 widens it to 35. With no points the size is zero and
        /// InternalDraw draws nothing.
        /// </summary>
        protected override Size InternalMeasure(double width)
        {
            if (m_points.Length == 0)
            {
                return new Size(0.0, 0.0);
            }

            var minX = m_points[0].X;
            var minY = m_points[0].Y;
            var maxX = m_points[0].X;
            var maxY = m_points[0].Y;

            for (int i = 1; i < m_points.Length; i++)
            {
                minX = Math.Min(minX, m_points[i].X);
                minY = Math.Min(minY, m_points[i].Y);
                maxX = Math.Max(maxX, m_points[i].X);
                maxY = Math.Max(maxY, m_points[i].Y);
            }

            if (minX > 0)
            {
                minX = 0.0;
            }

            if (minY > 0)
            {
                minY = 0.0;
            }

            return new Size(maxX - minX, maxY - minY);
        }

        protected override void InternalPosition()
        {
        }

        protected override void InternalDraw(PdfContentBuilder builder)
        {
            if (m_points.Length == 0)
            {
                return;
            }

            builder.SetStrokeColor(m_color.R, m_color.G, m_color.B);
            builder.SetThickness(m_thickness);
            builder.SetRoundedLineJoin();

            // Subtracting from ComputedSize.Height turns the y-up points into the top-down drawing
            // space: with height 20, y = 5 is drawn at 15.
            builder.MoveTo(m_points[0].X, ComputedSize.Height - m_points[0].Y);

            for (int i = 1; i < m_points.Length; i++)
            {
                builder.LineTo(m_points[i].X, ComputedSize.Height - m_points[i].Y);
            }

            builder.Stroke();
        }
    }
}
