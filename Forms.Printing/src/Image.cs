namespace Forms.Printing
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using Forms.Printing.Pdf;

    /// <summary>
    /// A bitmap drawn at a given width, or at the available width when that is narrower; the
    /// height keeps the bitmap's aspect ratio.
    /// </summary>
    [Serializable]
    public sealed class Image : Element
    {
        private readonly Bitmap m_bitmap;
        private readonly int m_width;

        public Image(Bitmap bitmap, int width)
        {
            m_bitmap = bitmap;
            m_width = width;
        }

        internal override IEnumerable<Element> Children => Enumerable.Empty<Element>();

        internal override void RegisterResources(HashSet<Font> fonts, HashSet<Bitmap> bitmaps, HashSet<Shape> shapes)
        {
            bitmaps.Add(m_bitmap);
        }

        /// <summary>
        /// A 200 x 100 bitmap at width 150 measures 150 x 75.
        /// </summary>
        protected override Size InternalMeasure(double width)
        {
            double actualWidth = Math.Min(m_width, width);
            return new Size(actualWidth, (double)m_bitmap.Height / m_bitmap.Width * actualWidth);
        }

        protected override void InternalPosition()
        {
        }

        protected override void InternalDraw(PdfContentBuilder builder)
        {
            builder.DrawImage(0.0, 0.0, ComputedSize.Width, ComputedSize.Height, m_bitmap);
        }
    }
}
