using System;
using System.Globalization;
using System.IO;

namespace Forms.Printing.Pdf
{
    /// <summary>
    /// A real number in a PDF file.
    /// </summary>
    [Serializable]
    public sealed class PdfReal : PdfElement
    {
        private readonly double m_value;

        /// <summary>
        /// Initializes a new instance of PdfReal class.
        /// </summary>
        /// <param name="value">The value of the number.</param>
        public PdfReal(double value)
        {
            m_value = value;
        }

        /// <summary>
        /// PDF numbers have a point for decimal separator and no exponent, whatever the current
        /// culture; e.g. 1e-7 is written 0 and 1234.5 is written 1234.5.
        /// </summary>
        internal static string Format(double value)
        {
            return value.ToString("0.#####", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes PDf element into the specified output stream.
        /// </summary>
        public override void WriteTo(Stream stream)
        {
            StreamUtils.Write(stream, Format(m_value));
        }
    }
}
