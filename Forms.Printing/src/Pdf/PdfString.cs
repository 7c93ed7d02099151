using System;
using System.IO;
namespace Forms.Printing.Pdf
{
    /// <summary>
    /// A string in a PDF file.
    /// </summary>
    [Serializable]
    public sealed class PdfString : PdfElement
    {
        private readonly string m_value;

        /// <summary>
        /// Initializes a new instance of PDFString class with the specified value.
        /// </summary>
        /// <param name="value">The value in the PDF string object.</param>
        public PdfString(string value)
        {
            m_value = value;
        }

        /// <summary>
        /// Writes PDf element into the specified output stream.
        /// </summary>
        /// <exception cref="System.ArgumentNullException"><paramref name="stream"/> is equal to <see langword="null"/>.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="stream"/> cannot be written.</exception>
        public override void WriteTo(Stream stream)
        {
            // Every character is written as one byte, so only characters up to 255 keep their
            // value. Delimiters and backslashes are escaped so the literal stays balanced.
            stream.WriteByte((byte)'(');
            string value = m_value;
            // A null value throws here, because the constructor accepts null.
            for (int i = 0; i < value.Length; i++)
            {
                var ch = value[i];
                switch (ch)
                {
                    case '\n':
                        StreamUtils.Write(stream, '\\');
                        StreamUtils.Write(stream, 'n');
                        continue;
                    case '\r':
                        StreamUtils.Write(stream, '\\');
                        StreamUtils.Write(stream, 'r');
                        continue;
                    case '\t':
                        StreamUtils.Write(stream, '\\');
                        StreamUtils.Write(stream, 't');
                        continue;
                    case '\b':
                        StreamUtils.Write(stream, '\\');
                        StreamUtils.Write(stream, 'b');
                        continue;
                    case '\f':
                        StreamUtils.Write(stream, '\\');
                        StreamUtils.Write(stream, 'f');
                        continue;
                    // An unescaped parenthesis would end or nest the literal early. Escaping both
                    // keeps the string one token.
                    case '(':
                        StreamUtils.Write(stream, '\\');
                        StreamUtils.Write(stream, '(');
                        continue;
                    case ')':
                        StreamUtils.Write(stream, '\\');
                        StreamUtils.Write(stream, ')');
                        continue;
                    case '\\':
                        StreamUtils.Write(stream, '\\');
                        StreamUtils.Write(stream, '\\');
                        continue;
                    // This character is above 255, so casting it to a byte would keep only its low
                    // byte. It is mapped to byte 128 instead.
                    case '€':
                        stream.WriteByte((byte)128);
                        continue;
                    // Other characters keep only the low byte of their UTF-16 value. For example,
                    // 'A' (65) is written as 65.
                    default:
                        StreamUtils.Write(stream, ch);
                        continue;
                }
            }
            stream.WriteByte((byte)')');
        }
    }
}
