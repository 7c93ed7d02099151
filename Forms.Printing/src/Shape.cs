namespace Forms.Printing
{
    using System;

    using Forms.Printing.Pdf;

    /// <summary>
    /// Vector paths in a Width x Height box with Y growing upward. A document writes each shape
    /// once and every Drawing of it scales it into its own box.
    /// </summary>
    [Serializable]
    public sealed class Shape
    {
        private readonly double m_width;
        private readonly double m_height;
        private readonly Path[] m_paths;

        public Shape(double width, double height, params Path[] paths)
        {
            m_width = width;
            m_height = height;
            m_paths = paths;
        }

        public double Width
        {
            get { return m_width; }
        }

        public double Height
        {
            get { return m_height; }
        }

        internal void Draw(PdfContentBuilder builder)
        {
            foreach (var path in m_paths)
            {
                path.Draw(builder);
            }
        }
    }
}
