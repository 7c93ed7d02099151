/*
 * Serializes numbered indirect objects into a complete PDF byte stream. AddElement numbers
 * elements from 1 in insertion order and wraps each in a PdfReference; WriteTo writes the header,
 * each object body, a cross-reference table of byte offsets and a trailer naming Root. Root must
 * be set before WriteTo, and the stream must report Position.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Forms.Printing.Pdf
{
    /// <summary>
    /// A PDF file.
    /// </summary>
    [Serializable]
    public sealed class PdfFile
    {
        private readonly List<PdfReference> m_elements;

        /// <summary>
        /// Initializes a new instance of the PdfFile class.
        /// </summary>
        public PdfFile()
        {
            m_elements = new List<PdfReference>();
        }

        /// <summary>
        /// The Root element
        /// </summary>
        public PdfReference Root { get; set; }

        /// <summary>
        /// Adds an element to the given file.
        /// </summary>
        public PdfReference AddElement(PdfElement element)
        {
            // The first element gets number 1, because number 0 is kept for the free entry in the
            // xref table.
            var res = new PdfReference(m_elements.Count + 1, element);
            m_elements.Add(res);
            return res;
        }

        /// <summary>
        /// Writes this instance to the given stream.
        /// </summary>
        /// <param name="stream">The stream to write to.</param>
        public void WriteTo(Stream stream)
        {
            StreamUtils.Write(stream, "%PDF-1.4\r\n");
            StreamUtils.Write(stream, "%");
            // High bytes after '%' mark the file as holding binary data, as the PDF format
            // expects.
            stream.WriteByte(0xFB);
            stream.WriteByte(0xFC);
            stream.WriteByte(0xFD);
            stream.WriteByte(0xFE);
            StreamUtils.Write(stream, "\r\n");

            foreach (var element in m_elements)
            {
                // The offset taken before "obj" is the one the xref table lists for this object.
                element.Offset = (int)stream.Position;
                StreamUtils.Write(stream, element.Index + " 0 obj\r\n");
                element.Element.WriteTo(stream);
                StreamUtils.Write(stream, "\r\nendobj\r\n\r\n");
            }
            var offset = (int)stream.Position;

            StreamUtils.Write(stream, "xref\r\n");
            // The count includes object 0, so three elements give "0 4".
            StreamUtils.Write(stream, string.Format("0 {0}\r\n", m_elements.Count + 1));
            StreamUtils.Write(stream, "0000000000 65535 f\r\n");

            foreach (var element in m_elements)
            {
                // An offset of 15 is written as 0000000015.
                StreamUtils.Write(stream, string.Format("{0:0000000000} 00000 n\r\n", element.Offset));
            }
            StreamUtils.Write(stream, "\r\n");
            StreamUtils.Write(stream, "trailer\r\n");
            // A new GUID is made on each call, so every write gets a different ID.
            StreamUtils.Write(stream, string.Format("<< /Size {0} /Root {1} 0 R /ID [({2})({2})]>>\r\n", m_elements.Count + 1, Root.Index, Guid.NewGuid().ToString("N")));

            StreamUtils.Write(stream, "startxref\r\n");
            // Points back to where "xref" starts, captured before the table was written.
            StreamUtils.Write(stream, string.Format("{0}\r\n", offset));
            StreamUtils.Write(stream, "%%EOF");
        }
    }
}
