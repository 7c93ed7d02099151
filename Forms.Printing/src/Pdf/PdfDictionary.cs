using System;
using System.Collections.Generic;
using System.IO;

namespace Forms.Printing.Pdf
{
    /// <summary>
    /// A dictionary in a PDF file.
    /// </summary>
    [Serializable]
    public sealed class PdfDictionary : PdfElement
    {
        /// <summary>
        /// The elements of the dictionary.
        /// </summary>
        private Dictionary<PdfName, PdfElement> m_elements;

        /// <summary>
        /// Initializes a new instance of PdfDictionary class.
        /// </summary>
        public PdfDictionary() 
            : base()
        {
            m_elements = new Dictionary<PdfName, PdfElement>();
        }

        /// <summary>
        /// Adds element into the dictionary.
        /// </summary>
        /// <param name="name">Name of the dictionary element.</param>
        /// <param name="element">Value of the dictionary element.</param>
        public void Add(PdfName name, PdfElement element)
        {
            // Entries are written in the dictionary's enumeration order. Key equality is whatever
            // PdfName provides.
            m_elements.Add(name, element);
        }

        /// <inheritdoc cref="Add(PdfName, PdfElement)" />
        public void Add(string name, PdfElement element)
        {
            m_elements.Add(new PdfName(name), element);
        }

        /// <summary>
        /// Writes PDf element into the specified output stream.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="stream"/> is equal to <see langword="null"/>.</exception>
        /// <exception cref="ArgumentException"><paramref name="stream"/> cannot be written.</exception>
        public override void WriteTo(Stream stream)
        {
            StreamUtils.Write(stream, '<');
            StreamUtils.Write(stream, '<');
            // Each key and value is followed by a space so consecutive tokens stay separated. An
            // empty dictionary writes "<<>>".
            foreach (var elem in m_elements)
            {
                elem.Key.WriteTo(stream);
                StreamUtils.Write(stream, ' ');               
                elem.Value.WriteTo(stream);
                StreamUtils.Write(stream, ' ');
            }
            StreamUtils.Write(stream, '>');
            StreamUtils.Write(stream, '>');
        }
    }
}
