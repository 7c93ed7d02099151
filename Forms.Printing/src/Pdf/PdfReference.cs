using System;
using System.IO;

namespace Forms.Printing.Pdf
{
    /// <summary>
    /// A reference to a PDF element.
    /// </summary>
    [Serializable]
    public sealed class PdfReference : PdfElement
    {
        private readonly int m_index;
        private readonly PdfElement m_element;

        /// <summary>
        /// Initializes a new instance of the PdfReference class.
        /// </summary>
        /// <param name="index">The index of the PdfReference.</param>
        /// <param name="element">The element of the PdfReference.</param>
        public PdfReference(int index, PdfElement element)
        {
            m_index = index;
            m_element = element;
        }

        /// <summary>
        /// Gets the index of this instance.
        /// </summary>
        public int Index
        {
            get
            {
                return m_index;
            }
        }

        /// <summary>
        /// Gets the element of this instance.
        /// </summary>
        public PdfElement Element
        {
            get
            {
                return m_element;
            }
        }
        /// <summary>
        /// The offset in the pdf document.
        /// </summary>
        public int Offset { get; set; }

        /// <summary>
        /// Writes PDf element into the specified output stream.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="stream"/> is equal to <see langword="null"/>.</exception>
        /// <exception cref="ArgumentException"><paramref name="stream"/> cannot be written.</exception>
        public override void WriteTo(Stream stream)
        {
            // The generation number is always 0, which matches the "0 obj" headers PdfFile writes.
            StreamUtils.Write(stream, m_index + " 0 R");
        }
    }
}
