/*
 * Wraps a shape as a leaf element that keeps the shape's aspect ratio, shrinks to fit the
 * available width and is drawn at its measured size.
 */
namespace Forms.Printing
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using Forms.Printing.Pdf;

    [Serializable]
    public sealed class Drawing : Element
    {
        private readonly Shape m_shape;
        private readonly double m_width;

        public Drawing(Shape shape, double width)
        {
            m_shape = shape;
            m_width = width;
        }

        internal override IEnumerable<Element> Children => Enumerable.Empty<Element>();

        internal override void RegisterResources(
            HashSet<Font> fonts,
            HashSet<Bitmap> bitmaps,
            HashSet<Shape> shapes)
        {
            if (!shapes.Contains(m_shape))
            {
                shapes.Add(m_shape);
            }
        }

        /// <summary>
        /// The width is the smaller of the requested and available widths, and the height follows
        /// the shape's ratio: a 200 by 100 shape asked for at 300, with 250 available, becomes 250
        /// by 125.
        /// </summary>
        protected override Size InternalMeasure(double width)
        {
            double actualWidth = Math.Min(m_width, width);
            return new Size(actualWidth, m_shape.Height / m_shape.Width * actualWidth);
        }

        protected override void InternalPosition()
        {
        }

        protected override void InternalDraw(PdfContentBuilder builder)
        {
            builder.DrawShape(0.0, 0.0, ComputedSize.Width, ComputedSize.Height, m_shape);
        }
    }
}
