namespace Forms.Printing
{
    using System;
    using System.Collections.Generic;

    using Forms.Printing.Pdf;

    /// <summary>
    /// Scales its content uniformly: at scale 0.5, a content laid out 400 wide takes 200.
    /// </summary>
    [Serializable]
    public sealed class ScaleTransform : Element
    {
        private readonly double m_scale;
        private readonly Element m_content;

        public ScaleTransform(double scale, Element content)
        {
            m_scale = scale;
            m_content = content;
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

        /// <summary>
        /// The content is laid out in unscaled units, for width / scale.
        /// </summary>
        protected override Size InternalMeasure(double width)
        {
            if (m_content == null)
            {
                return new Size(0.0, 0.0);
            }

            m_content.Measure(width / m_scale);
            return new Size(m_content.ComputedSize.Width * m_scale, m_content.ComputedSize.Height * m_scale);
        }

        protected override void InternalPosition()
        {
            m_content?.Position(AbsoluteMatrix.Scale(m_scale, m_scale));
        }

        protected override void InternalDraw(PdfContentBuilder builder)
        {
        }
    }
}
