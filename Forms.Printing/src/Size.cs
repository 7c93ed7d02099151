namespace Forms.Printing
{
    using System;

    /// <summary>
    /// A width and a height in PDF units, copied by value.
    /// </summary>
    [Serializable]
    public struct Size
    {
        private readonly double m_width;
        private readonly double m_height;

        public Size(double width, double height)
        {
            m_width = width;
            m_height = height;
        }

        public double Width => m_width;

        public double Height => m_height;
    }
}
