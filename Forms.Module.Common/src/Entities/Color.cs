/*
 * An immutable ARGB colour that stores each channel as a double between 0 and 1 and converts to
 * and from hex text. The constructor clamps every channel into that range. Equals compares
 * channels with AlmostEqualTo. ToString and TryParse both use the alpha-first "#AARRGGBB" layout,
 * and Parse wraps TryParse.
 */
using System;
using System.Globalization;
using System.Linq;


namespace Forms.Module.Common.Entities
{
    public struct Color
    {
        readonly private double m_a;
        readonly private double m_r;
        readonly private double m_g;
        readonly private double m_b;

        public Color(double a, double r, double g, double b)
        {
            // Out-of-range inputs are clamped rather than rejected; for example 1.4 becomes 1 and
            // -0.2 becomes 0.
            m_a = Math.Min(1, Math.Max(0, a));
            m_r = Math.Min(1, Math.Max(0, r));
            m_g = Math.Min(1, Math.Max(0, g));
            m_b = Math.Min(1, Math.Max(0, b));
        }

        public double A { get { return m_a; } }

        public double R { get { return m_r; } }

        public double G { get { return m_g; } }

        public double B { get { return m_b; } }

        public override bool Equals(object obj)
        {
            // Channels are compared with AlmostEqualTo rather than ==, because values derived by
            // dividing bytes by 255 may differ only by rounding.
            var c = (Color)obj;
            return
                c.m_a.AlmostEqualTo(m_a) &&
                c.m_r.AlmostEqualTo(m_r) &&
                c.m_g.AlmostEqualTo(m_g) &&
                c.m_b.AlmostEqualTo(m_b);
        }

        public override int GetHashCode()
        {
            return m_a.GetHashCode() + m_r.GetHashCode() + m_g.GetHashCode() + m_b.GetHashCode();
        }

        public override string ToString()
        {
            // Each channel is scaled to 0–255 and truncated, not rounded, then written as two hex
            // digits in A, R, G, B order; for example R = 0.5 gives 127.5, then 127, then 7F.
            return String.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", (int)(m_a * 255), (int)(m_r * 255), (int)(m_g * 255), (int)(m_b * 255));
        }

        public string ToRGBString()
        {
            // Same encoding as ToString but without the alpha byte, giving the six-digit #RRGGBB
            // form.
            return String.Format("#{0:X2}{1:X2}{2:X2}", (int)(m_r * 255), (int)(m_g * 255), (int)(m_b * 255));
        }

        public static bool TryParse(string s, out Color color)
        {
            // Only '#' followed by four hex pairs is accepted, so the six-digit string from
            // ToRGBString fails here.
            if (!string.IsNullOrEmpty(s) && s.Length == 9 && s.StartsWith("#"))
            {
                int a, r, g, b;
                // Pairs are read as A, R, G, B; HexNumber accepts upper- or lower-case digits but
                // no "0x" prefix.
                if (int.TryParse(s.Substring(1, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out a) &&
                    int.TryParse(s.Substring(3, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out r) &&
                    int.TryParse(s.Substring(5, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out g) &&
                    int.TryParse(s.Substring(7, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out b))
                {
                    // Each byte is divided by 255.0, so 0xFF maps to 1.0 and 0x80 to about 0.502.
                    color = new Color(a / 255.0, r / 255.0, g / 255.0, b / 255.0);
                    return true;
                }
            }

            // On failure the out value is the all-zero default, which is fully transparent black.
            color = default(Color);
            return false;
        }

        /// <summary>
        /// Throws FormatException for every string TryParse rejects, including null and empty
        /// strings.
        /// </summary>
        public static Color Parse(string s)
        {
            Color color;
            if (TryParse(s, out color))
                return color;
            else
                throw new FormatException();
        }
    }
}
