using System;
using System.Globalization;
using System.IO;

namespace Forms.Printing.Pdf
{
    /// <summary>
    /// An integer number in a PDF file.
    /// </summary>
    [Serializable]
    public sealed class PdfInteger : PdfElement
    {
        private readonly int m_value;

        /// <summary>
        /// Initializes a new instance of PdfInteger class.
        /// </summary>
        /// <param name="value">The value of the number.</param>
        public PdfInteger(int value)
        {
            m_value = value;
        }

        /// <summary>
        /// Writes PDf element into the specified output stream.
        /// </summary>
        public override void WriteTo(Stream stream)
        {
            StreamUtils.Write(stream, m_value.ToString(CultureInfo.InvariantCulture));
        }
    }
}
