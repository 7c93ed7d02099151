namespace Forms.Printing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Forms.Printing.Pdf;

    /// <summary>
    /// Lays its children out side by side, left to right; each child is placed vertically in the
    /// row by its VerticalAlignment (0 is top).
    /// </summary>
    [Serializable]
    public sealed class Stack : Element
    {
        private readonly Element[] m_elements;

        public Stack(params Element[] elements)
        {
            m_elements = elements;
        }

        internal override IEnumerable<Element> Children
        {
            get { return m_elements.Where(element => element != null); }
        }

        /// <summary>
        /// Each child is measured with the width left by the ones before it; the stack is as wide
        /// as its children together and as tall as the tallest.
        /// </summary>
        protected override Size InternalMeasure(double width)
        {
            double x = 0.0;
            double height = 0.0;
            foreach (var element in Children)
            {
                element.Measure(width - x);
                x += element.ComputedSize.Width;
                height = Math.Max(height, element.ComputedSize.Height);
            }

            return new Size(x, height);
        }

        protected override void InternalPosition()
        {
            double x = 0.0;
            foreach (var element in Children)
            {
                double dy = (ComputedSize.Height - element.ComputedSize.Height) * element.VerticalAlignment;
                element.Position(AbsoluteMatrix.Translate(x, dy));
                x += element.ComputedSize.Width;
            }
        }

        protected override void InternalDraw(PdfContentBuilder builder)
        {
        }
    }
}
