/*
 * Places an optional child inside a rectangle whose width and height are fixed, or taken from the
 * child's measured size when null; the box itself draws nothing.
 */
using System.Collections.Generic;
using Forms.Printing.Pdf;

namespace Forms.Printing
{
    [System.Serializable]
    public sealed class Box : Element
    {
        private readonly Element m_content;
        private readonly double? m_width;
        private readonly double? m_height;

        public Box(Element content, double? width, double? height)
        {
            m_content = content;
            m_width = width;
            m_height = height;
        }

        internal override IEnumerable<Element> Children
        {
            get
            {
                if (m_content != null)
                {
                    yield return m_content;
                }
            }
        }

        public Element Content
        {
            get { return m_content; }
        }

        public double? Width
        {
            get { return m_width; }
        }

        public double? Height
        {
            get { return m_height; }
        }

        protected override Size InternalMeasure(double width)
        {
            double desiredWidth = 0;
            double desiredHeight = 0;
            if (m_content != null)
            {
                // A fixed width replaces the available width, so the child is measured against the
                // box rather than against its parent.
                m_content.Measure(m_width ?? width);
                desiredWidth = m_content.ComputedSize.Width;
                desiredHeight = m_content.ComputedSize.Height;
            }

            return new Size(m_width ?? desiredWidth, m_height ?? desiredHeight);
        }

        protected override void InternalPosition()
        {
            if (m_content != null)
            {
                double dx = (ComputedSize.Width - m_content.ComputedSize.Width) * m_content.HorizontalAlignment;
                // The vertical offset uses one minus the alignment: box height 50 and child 20
                // give 30 at alignment 0 and 0 at alignment 1, and a child taller than a fixed box
                // gets a negative offset.
                double dy = (ComputedSize.Height - m_content.ComputedSize.Height) * (1 - m_content.VerticalAlignment);
                m_content.Position(AbsoluteMatrix.Translate(dx, dy));
            }
        }

        protected override void InternalDraw(PdfContentBuilder builder)
        {
        }
    }
}
