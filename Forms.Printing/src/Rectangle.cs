namespace Forms.Printing
{
    using System;

    /// <summary>
    /// An axis-aligned rectangle in layout coordinates, where Y grows downward, so Bottom is
    /// Y + Height.
    /// </summary>
    [Serializable]
    public struct Rectangle
    {
        private readonly double m_x;
        private readonly double m_y;
        private readonly double m_width;
        private readonly double m_height;

        public Rectangle(double x, double y, double width, double height)
        {
            m_x = x;
            m_y = y;
            m_width = width;
            m_height = height;
        }

        public double X => m_x;

        public double Y => m_y;

        public double Width => m_width;

        public double Height => m_height;

        public double Right => m_x + m_width;

        public double Bottom => m_y + m_height;
    }
}
