using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Forms.Printing.Pdf
{
    /// <summary>
    /// A stream in a PDF file.
    /// </summary>
    [Serializable]
    public sealed class PdfStream : PdfElement
    {
        /// <summary>
        /// The bytes stored in the stream.
        /// </summary>
        private readonly byte[] m_bytes;

        /// <summary>
        /// indicates wether or not the stream should be compressed.
        /// </summary>
        private readonly bool m_compress;

        /// <summary>
        /// The delimiting elements in the stream dictionary.
        /// </summary>
        private Dictionary<PdfName, PdfElement> m_elements;

        /// <summary>
        /// Initializes a new instance of PdfStream class.
        /// </summary>
        /// <param name="bytes">The bytes to store in the stream.</param>
        /// <param name="compress">Indicates wether or not the stream should be compressed.</param>
        public PdfStream(byte[] bytes, bool compress = true)
        {
            m_bytes = bytes;
            m_compress = compress;
            m_elements = new Dictionary<PdfName, PdfElement>();
        }

        /// <summary>
        /// Adds element into the dictionary.
        /// </summary>
        /// <param name="name">Name of the dictionary element.</param>
        /// <param name="element">Value of the dictionary element.</param>
        public void Add(PdfName name, PdfElement element)
        {
            m_elements.Add(name, element);
        }

        /// <inheritdoc cref="Add(PdfName, PdfElement)" />
        public void Add(string name, PdfElement element)
        {
            m_elements.Add(new PdfName(name), element);
        }

        /// <summary>
        /// The output is two header bytes, then raw deflate data, then four zero bytes. All of it
        /// counts toward /Length.
        /// </summary>
        private byte[] Compress()
        {
            var memory = new MemoryStream();
            memory.WriteByte((byte)'X');
            memory.WriteByte(0x85);
            // leaveOpen is true so that closing the DeflateStream flushes the compressed data
            // without closing memory. The trailing bytes below are then still written to memory.
            var compressed = new DeflateStream(memory, CompressionMode.Compress, true);
            compressed.Write(m_bytes, 0, m_bytes.Length);
            compressed.Close();
            memory.WriteByte(0);
            memory.WriteByte(0);
            memory.WriteByte(0);
            memory.WriteByte(0);
            return memory.ToArray();
        }

        /// <summary>
        /// Writes PDf element into the specified output stream.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="stream"/> is equal to <see langword="null"/>.</exception>
        /// <exception cref="ArgumentException"><paramref name="stream"/> cannot be written.</exception>
        public override void WriteTo(Stream stream)
        {
            // Compression runs on every write and is never cached. /Length must describe the exact
            // bytes written between "stream" and "endstream".
            var output = m_compress ? Compress() : m_bytes;
            StreamUtils.Write(stream, '<');
            StreamUtils.Write(stream, '<');
            // /Length and /Filter are always written first, so callers must not also add them
            // through Add, or the dictionary would repeat those keys.
            StreamUtils.Write(stream, "/Length " + output.Length + " ");
            if (m_compress)
                StreamUtils.Write(stream, "/Filter /FlateDecode ");
            foreach (var elem in m_elements)
            {
                elem.Key.WriteTo(stream);
                StreamUtils.Write(stream, ' ');
                elem.Value.WriteTo(stream);
                StreamUtils.Write(stream, ' ');
            }
            // The CRLF after "stream" is not counted in /Length. The data starts right after it.
            StreamUtils.Write(stream, ">>\r\nstream\r\n");
            stream.Write(output, 0, output.Length);
            StreamUtils.Write(stream, "\r\nendstream");
        }
    }
}
