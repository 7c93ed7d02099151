namespace Forms.Printing
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using Forms.Printing.Pdf;

    /// <summary>
    /// The base of every printed element. An element is measured for an available width, then
    /// positioned by the matrix from its local box (0, 0)-(Width, Height) to the coordinates of
    /// the document's content strip, where Y grows downward, and then drawn page by page.
    /// </summary>
    [Serializable]
    public abstract class Element
    {
        private double m_horizontalAlignment;
        private double m_verticalAlignment;
        private bool m_canClip;
        private Size m_computedSize;
        private Matrix m_absoluteMatrix;

        protected Element()
        {
            m_canClip = true;
        }

        /// <summary>
        /// Fraction of the spare width its container puts before the element: 0 is left, 0.5
        /// centre, 1 right.
        /// </summary>
        public double HorizontalAlignment
        {
            get { return m_horizontalAlignment; }
            set { m_horizontalAlignment = value; }
        }

        /// <summary>
        /// Fraction of the spare height its container puts before the element.
        /// </summary>
        public double VerticalAlignment
        {
            get { return m_verticalAlignment; }
            set { m_verticalAlignment = value; }
        }

        /// <summary>
        /// False for an element that a page break must not cut: it moves whole to the next page.
        /// </summary>
        public bool CanClip
        {
            get { return m_canClip; }
            protected set { m_canClip = value; }
        }

        /// <summary>
        /// The size found by the last Measure.
        /// </summary>
        public Size ComputedSize
        {
            get { return m_computedSize; }
        }

        /// <summary>
        /// The transform given by the last Position.
        /// </summary>
        public Matrix AbsoluteMatrix
        {
            get { return m_absoluteMatrix; }
        }

        internal abstract IEnumerable<Element> Children { get; }

        public void Measure(double width)
        {
            m_computedSize = InternalMeasure(width);
        }

        public void Position(Matrix matrix)
        {
            m_absoluteMatrix = matrix;
            InternalPosition();
        }

        /// <summary>
        /// The element's box in strip coordinates.
        /// </summary>
        private Rectangle GetBounds()
        {
            return m_absoluteMatrix.Transform(new Rectangle(0, 0, m_computedSize.Width, m_computedSize.Height));
        }

        /// <summary>
        /// Draws the element when its box meets the visible part of the strip, then its children,
        /// which each apply their own absolute matrix. Vertically the visible part is half-open,
        /// so that an element ending at a page break is not drawn again on the next page. The
        /// state is saved around InternalDraw so that what it changes does not leak into the next
        /// element.
        /// </summary>
        public void Draw(PdfContentBuilder builder, Rectangle visible)
        {
            var bounds = GetBounds();
            bool meetsX = bounds.Right >= visible.X && bounds.X <= visible.Right;
            bool meetsY = bounds.Y < visible.Bottom && !bounds.Y.AlmostEqualTo(visible.Bottom)
                && (bounds.Y >= visible.Y || bounds.Y.AlmostEqualTo(visible.Y)
                    || (bounds.Bottom > visible.Y && !bounds.Bottom.AlmostEqualTo(visible.Y)));
            if (meetsX && meetsY)
            {
                builder.PushState();
                builder.Transform(m_absoluteMatrix);
                InternalDraw(builder);
                builder.PopState();
            }

            foreach (var child in Children)
            {
                child.Draw(builder, visible);
            }
        }

        /// <summary>
        /// Gives the Y where the page should end, never greater than page.Bottom: page.Bottom
        /// itself when nothing here runs across it; otherwise the top of an element that cannot be
        /// clipped, or the smallest of its children's stops. A value not greater than page.Y means
        /// that no break helps.
        /// </summary>
        public double GetNextStop(Rectangle page)
        {
            var bounds = GetBounds();
            if (bounds.Y >= page.Bottom || bounds.Bottom <= page.Bottom
                || bounds.Y.AlmostEqualTo(page.Bottom) || bounds.Bottom.AlmostEqualTo(page.Bottom))
            {
                return page.Bottom;
            }

            if (!m_canClip)
            {
                return bounds.Y;
            }

            var stop = page.Bottom;
            foreach (var child in Children)
            {
                stop = Math.Min(stop, child.GetNextStop(page));
            }

            return stop;
        }

        /// <summary>
        /// Adds the fonts, bitmaps and shapes the element draws with; by default those of its
        /// children.
        /// </summary>
        internal virtual void RegisterResources(HashSet<Font> fonts, HashSet<Bitmap> bitmaps, HashSet<Shape> shapes)
        {
            foreach (var child in Children)
            {
                child.RegisterResources(fonts, bitmaps, shapes);
            }
        }

        /// <summary>
        /// Returns the size the element wants for the available width, measuring its children.
        /// </summary>
        protected abstract Size InternalMeasure(double width);

        /// <summary>
        /// Positions the children from AbsoluteMatrix.
        /// </summary>
        protected abstract void InternalPosition();

        /// <summary>
        /// Draws the element in its local coordinates.
        /// </summary>
        protected abstract void InternalDraw(PdfContentBuilder builder);
    }
}
