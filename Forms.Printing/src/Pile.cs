/*
 * Overlays its child elements in one shared box rather than stacking them. Each child is measured
 * at the full available width, then placed within the box according to its alignment. Null
 * children are skipped throughout, and the pile draws nothing of its own.
 */
namespace Forms.Printing
{
    using System;
    using System.Collections.Generic;

    using Forms.Printing.Pdf;

    [Serializable]
    public sealed class Pile : Element
    {
        private readonly Element[] m_elements;

        /// <summary>
        /// When set, this fixed height replaces the tallest child's height.
        /// </summary>
        public int? Height { get; set; }

        public Pile(params Element[] elements)
        {
            m_elements = elements;
        }

        internal override IEnumerable<Element> Children
        {
            get
            {
                foreach (var element in m_elements)
                {
                    if (element == null)
                    {
                        continue;
                    }

                    yield return element;
                }
            }
        }

        protected override Size InternalMeasure(double width)
        {
            double maxHeight = 0.0;
            double maxWidth = 0.0;

            foreach (var element in m_elements)
            {
                if (element == null)
                {
                    continue;
                }

                element.Measure(width);
                maxHeight = Math.Max(maxHeight, element.ComputedSize.Height);
                maxWidth = Math.Max(maxWidth, element.ComputedSize.Width);
            }

            // The box takes the full available width whatever the children's widths, and the
            // tallest child's height unless Height is set.
            if (this.Height.HasValue)
            {
                return new Size(width, this.Height.Value);
            }
            else
            {
                return new Size(width, maxHeight);
            }
        }

        protected override void InternalPosition()
        {
            foreach (var element in m_elements)
            {
                if (element == null)
                {
                    continue;
                }

                // Alignment is a fraction of the spare space: a box 400 wide, a child 100 wide and
                // HorizontalAlignment 0.5 give an offset of 150.
                double offsetX = (ComputedSize.Width - element.ComputedSize.Width) * element.HorizontalAlignment;
                double offsetY = (ComputedSize.Height - element.ComputedSize.Height) * element.VerticalAlignment;

                element.Position(AbsoluteMatrix.Translate(offsetX, offsetY));
            }
        }

        protected override void InternalDraw(PdfContentBuilder builder)
        {
        }
    }
}
