/*
 * Draws a rectangle of fixed size filled with one colour; it has no children and needs no
 * positioning work of its own.
 */
namespace Forms.Printing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Forms.Printing.Pdf;

    /// <summary>
    /// A rectangle of fixed size filled with one colour.
    /// </summary>
    [Serializable]
    public sealed class Square : Element
    {
        private readonly double m_width;
        private readonly double m_height;
        private readonly Color m_fill;

        public Square(double width, double height, Color fill)
        {
            m_width = width;
            m_height = height;
            m_fill = fill;
        }

        internal override IEnumerable<Element> Children => Enumerable.Empty<Element>();

        /// <summary>
        /// The available width is ignored, so a square wider than its slot keeps its size rather
        /// than shrinking to fit.
        /// </summary>
        protected override Size InternalMeasure(double width)
        {
            return new Size(m_width, m_height);
        }

        protected override void InternalPosition()
        {
        }

        /// <summary>
        /// The rectangle starts at local (0, 0). The fill must not be null, because its components
        /// are read without a check.
        /// </summary>
        protected override void InternalDraw(PdfContentBuilder builder)
        {
            builder.SetFillColor(m_fill.R, m_fill.G, m_fill.B);
            builder.DrawRectangle(0.0, 0.0, m_width, m_height);
            builder.Fill();
        }
    }
}
