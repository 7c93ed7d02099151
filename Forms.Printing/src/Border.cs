/*
 * Wraps one optional child in a rectangular frame of fixed thickness, with an optional fill behind
 * it. Measure adds twice the thickness to the child's size. Position offsets the child inside the
 * frame by its alignment. Draw paints the background and then the frame ring from the sizes those
 * passes computed, so the three must run in that order.
 */
using System.Collections.Generic;
using Forms.Printing.Pdf;

namespace Forms.Printing
{
    /// <summary>
    /// Border is an element of thickness around some element
    /// </summary>
    [System.Serializable]
    public sealed class Border : Element
    {
        /// <summary>
        /// May be null, in which case the frame is sized by thickness alone and drawn empty.
        /// </summary>
        private readonly Element m_content;
        private readonly int m_thickness;
        /// <summary>
        /// A null colour or the Color.Transparent instance is skipped when drawing; Color.Black has
        /// equal components but is still painted.
        /// </summary>
        private readonly Color m_foreground;
        private readonly Color m_background;

        public Border(Element content, int thickness, Color foreground = null, Color background = null)
        {
            m_content = content;
            m_thickness = thickness;
            m_foreground = foreground;
            m_background = background;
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

        public bool Fit { get; set; }

        protected override Size InternalMeasure(double width)
        {
            // Thickness counts on both sides, so a 5 thick frame around a 40 high child measures
            // 50 high, and the child is offered the available width minus both sides.
            double height = m_thickness * 2;
            double desiredWidth = m_thickness * 2;
            if (m_content != null)
            {
                m_content.Measure(width - m_thickness * 2);
                height += m_content.ComputedSize.Height;
                desiredWidth += m_content.ComputedSize.Width;
            }

            // With Fit set the frame shrinks to its content, so 100 available and a 60 wide child
            // with thickness 5 gives 70; otherwise it takes the whole available width.
            return new Size(Fit ? System.Math.Min(width, desiredWidth) : width, height);
        }

        protected override void InternalPosition()
        {
            if (m_content != null)
            {
                // Spare inner width is split by alignment: width 100, thickness 5, child 60 and
                // alignment 0.5 give (100 - 10 - 60) * 0.5 + 5 = 20.
                double dx = (ComputedSize.Width - m_thickness * 2 - m_content.ComputedSize.Width)
                            * m_content.HorizontalAlignment + m_thickness;
                // Layout y grows downward, so VerticalAlignment 0 puts content at the top, as in
                // Grid and Pile; the frame is measured to its content, so no spare height remains.
                double dy = (ComputedSize.Height - m_thickness * 2 - m_content.ComputedSize.Height)
                            * m_content.VerticalAlignment + m_thickness;
                m_content.Position(AbsoluteMatrix.Translate(dx, dy));
            }
        }

        protected override void InternalDraw(PdfContentBuilder builder)
        {
            if (m_background != null && !ReferenceEquals(m_background, Color.Transparent))
            {
                // Saving and restoring state keeps the fill colour from carrying into later
                // drawing.
                builder.PushState();
                builder.SetFillColor(m_background.R, m_background.G, m_background.B);
                builder.DrawRectangle(0, 0, ComputedSize.Width, ComputedSize.Height);
                builder.Fill();
                builder.PopState();
            }

            // Create border with odd path direction. This will create a hole on PDF readers
            // that respect this property (e.g Acrobat Reader, Firefox)
            if (m_foreground != null && !ReferenceEquals(m_foreground, Color.Transparent))
            {
                builder.PushState();
                builder.SetFillColor(m_foreground.R, m_foreground.G, m_foreground.B);
                builder.DrawRectangle(0, 0, ComputedSize.Width, ComputedSize.Height);
                // The inner rectangle starts at the top inner corner with a negative height, so it
                // covers y from the thickness up to the height minus the thickness.
                builder.DrawRectangle(m_thickness, ComputedSize.Height - m_thickness,
                    ComputedSize.Width - m_thickness * 2, -(ComputedSize.Height - m_thickness * 2));
                builder.Fill();
                builder.PopState();
            }
        }
    }
}
