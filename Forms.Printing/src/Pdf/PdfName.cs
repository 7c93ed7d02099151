using System;
using System.IO;

namespace Forms.Printing.Pdf
{
    /// <summary>
    /// A name in a PDF file.
    /// </summary>
    [Serializable]
    public sealed class PdfName : PdfElement
    {
        /// <summary>
        /// The String representation of the PDF Name.
        /// </summary>
        private readonly string m_value;

        /// <summary>
        /// Initializes a new instance of PdfName class.
        /// </summary>
        /// <param name="value"></param>
        public PdfName(string value)
        {
            m_value = value;
        }

        /// <summary>
        /// Writes PDf element into the specified output stream.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="stream"/> is equal to <see langword="null"/>.</exception>
        /// <exception cref="ArgumentException"><paramref name="stream"/> cannot be written.</exception>
        public override void WriteTo(Stream stream)
        {
            // The value is written as given after the slash, with no escaping. It is
            // ASCII-encoded, so non-ASCII characters become '?'.
            StreamUtils.Write(stream, '/');
            StreamUtils.Write(stream, m_value);
        }
    }
}
