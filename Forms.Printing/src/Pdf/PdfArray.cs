using System;
using System.Collections.Generic;
using System.IO;


namespace Forms.Printing.Pdf
{
    /// <summary>
    /// An array in a PDF file.
    /// </summary>
    [Serializable]
    public sealed class PdfArray : PdfElement
    {
        private readonly List<PdfElement> m_elements;

        /// <summary>
        /// Initializes a new instance of PdfArray class.
        /// </summary>
        public PdfArray()
        {
            m_elements = new List<PdfElement>();
        }

        /// <summary>
        /// Initializes a new instance of PdfArray class filled by elements.
        /// </summary>
        /// <param name="elements">A collection of initial elements.</param>
        public PdfArray(params object[] elements) : this()
        {
            foreach (var element in elements)
            {
                m_elements.Add(FromObject(element));
            }
        }

        /// <summary>
        /// Gets collection of elements stored in this array.
        /// </summary>
        public IList<PdfElement> Elements
        {
            get
            {
                return m_elements;
            }
        }

        /// <summary>
        /// Writes PDf element into the specified output stream.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="stream"/> is equal to <see langword="null"/>.</exception>
        /// <exception cref="ArgumentException"><paramref name="stream"/> cannot be written.</exception>
        public override void WriteTo(Stream stream)
        {
            StreamUtils.Write(stream, '[');
            // A space follows every element, including the last, so adjacent tokens such as names
            // and numbers never run together.
            foreach (var element in m_elements)
            {
                element.WriteTo(stream);
                StreamUtils.Write(stream, ' ');
            }
            // An empty array is written as "[]".
            StreamUtils.Write(stream, ']');
        }
    }
}
