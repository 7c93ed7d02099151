/*
 * Holds an immutable RGB colour and shared White, Black and Transparent instances; White uses 1
 * for each component, so components run from 0 to 1.
 */
using Forms.Printing.Pdf;

namespace Forms.Printing
{
    [System.Serializable]
    public sealed class Color
    {
        private static readonly Color s_transparent = new Color(0, 0, 0);
        private static readonly Color s_white = new Color(1, 1, 1);
        private static readonly Color s_black = new Color(0, 0, 0);

        private readonly double m_r;
        private readonly double m_g;
        private readonly double m_b;

        public static Color Transparent
        {
            get { return s_transparent; }
        }

        public static Color White
        {
            get { return s_white; }
        }

        public static Color Black
        {
            get { return s_black; }
        }

        public Color(double r, double g, double b)
        {
            m_r = r;
            m_g = g;
            m_b = b;
        }

        public double R
        {
            get { return m_r; }
        }

        public double G
        {
            get { return m_g; }
        }

        public double B
        {
            get { return m_b; }
        }

        /// <summary>
        /// Transparent has the same components as Black, so only reference identity tells them
        /// apart; a new Color(0, 0, 0) is not transparent.
        /// </summary>
        public bool IsTransparent
        {
                get { return ReferenceEquals(this, s_transparent); }
        }
    }
}
