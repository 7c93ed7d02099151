/*
 * Places child elements at given coordinates on a surface of preset size. Each entry pairs a child
 * with an x and y. The canvas measures each child, reports its own preset size whatever the
 * children need, then positions each child from its coordinates. It draws nothing itself.
 */
using System.Collections.Generic;
using Forms.Printing.Pdf;

namespace Forms.Printing
{
    /// <summary>
    /// Canvas element lays out a list of elements according to their positions
    /// </summary>
    [System.Serializable]
    public sealed class CanvasElement
    {
        private readonly double m_x;
        private readonly double m_y;
        private readonly Element m_element;

        public CanvasElement(double x, double y, Element element)
        {
            m_x = x;
            m_y = y;
            m_element = element;
        }

        public double X
        {
            get { return m_x; }
        }

        public double Y
        {
            get { return m_y; }
        }

        public Element Element
        {
            get { return m_element; }
        }
    }

    [System.Serializable]
    public sealed class Canvas : Element
    {
        private readonly double m_width;
        private readonly double m_height;
        private readonly CanvasElement[] m_elements;

        public Canvas(double width, double height, CanvasElement[] elements)
        {
            m_width = width;
            m_height = height;
            m_elements = elements;
        }

        internal override IEnumerable<Element> Children
        {
            get
            {
                // Entries that are null or hold no element are left out of the children.
                foreach (var child in m_elements)
                {
                    if (child != null && child.Element != null)
                    {
                        yield return child.Element;
                    }
                }
            }
        }

        protected override Size InternalMeasure(double width)
        {
            foreach (CanvasElement element in m_elements)
            {
                if (element.Element != null)
                {
                    // Each child is measured against the width offered to the canvas, not the
                    // canvas's own width, and its size does not change the canvas size.
                    element.Element.Measure(width);
                }
            }

            return new Size(m_width, m_height);
        }

        protected override void InternalPosition()
        {
            foreach (CanvasElement element in m_elements)
            {
                if (element.Element != null)
                {
                    // Y is taken against the canvas height less the child's own height: canvas
                    // 200, Y 10 and a child 30 high give an offset of 200 - 10 - 30 = 160.
                    element.Element.Position(AbsoluteMatrix.Translate(element.X,
                        ComputedSize.Height - element.Y - element.Element.ComputedSize.Height));
                }
            }
        }

        protected override void InternalDraw(PdfContentBuilder builder)
        {
        }
    }
}
