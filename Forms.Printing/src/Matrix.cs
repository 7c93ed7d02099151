namespace Forms.Printing
{
    using System;

    /// <summary>
    /// An immutable affine transform holding the six numbers of the PDF cm operator: a point
    /// (x, y) maps to (A x + C y + E, B x + D y + F).
    /// </summary>
    [Serializable]
    public struct Matrix
    {
        private readonly double m_a;
        private readonly double m_b;
        private readonly double m_c;
        private readonly double m_d;
        private readonly double m_e;
        private readonly double m_f;

        private Matrix(double a, double b, double c, double d, double e, double f)
        {
            m_a = a;
            m_b = b;
            m_c = c;
            m_d = d;
            m_e = e;
            m_f = f;
        }

        public static Matrix Identity => new Matrix(1, 0, 0, 1, 0, 0);

        internal double A => m_a;

        internal double B => m_b;

        internal double C => m_c;

        internal double D => m_d;

        internal double E => m_e;

        internal double F => m_f;

        /// <summary>
        /// Returns a new matrix whose origin is moved by (dx, dy) in this matrix's local space;
        /// this one is left unchanged.
        /// </summary>
        public Matrix Translate(double dx, double dy)
        {
            return new Matrix(m_a, m_b, m_c, m_d, m_a * dx + m_c * dy + m_e, m_b * dx + m_d * dy + m_f);
        }

        /// <summary>
        /// Returns a new matrix that scales local coordinates before this one applies.
        /// </summary>
        public Matrix Scale(double sx, double sy)
        {
            return new Matrix(m_a * sx, m_b * sx, m_c * sy, m_d * sy, m_e, m_f);
        }

        internal Point Transform(Point point)
        {
            return new Point(m_a * point.X + m_c * point.Y + m_e, m_b * point.X + m_d * point.Y + m_f);
        }

        /// <summary>
        /// Gives the bounding box of the transformed rectangle.
        /// </summary>
        internal Rectangle Transform(Rectangle rectangle)
        {
            var p1 = Transform(new Point(rectangle.X, rectangle.Y));
            var p2 = Transform(new Point(rectangle.Right, rectangle.Y));
            var p3 = Transform(new Point(rectangle.X, rectangle.Bottom));
            var p4 = Transform(new Point(rectangle.Right, rectangle.Bottom));

            var minX = Math.Min(Math.Min(p1.X, p2.X), Math.Min(p3.X, p4.X));
            var minY = Math.Min(Math.Min(p1.Y, p2.Y), Math.Min(p3.Y, p4.Y));
            var maxX = Math.Max(Math.Max(p1.X, p2.X), Math.Max(p3.X, p4.X));
            var maxY = Math.Max(Math.Max(p1.Y, p2.Y), Math.Max(p3.Y, p4.Y));
            return new Rectangle(minX, minY, maxX - minX, maxY - minY);
        }
    }
}
