using System.Text;
using System.IO;

namespace Forms.Printing.Pdf
{
    /// <summary>
    /// Utility methods for writing in streams.
    /// </summary>
    public static class StreamUtils
    {
        /// <summary>
        /// Writes string to the stream.
        /// </summary>
        /// <param name="stream">The stream to write to.</param>
        /// <param name="value">The value to write in the stream.</param>
        public static void Write(this Stream stream, string value)
        {
            // Characters outside ASCII become '?', so this overload suits only ASCII syntax text.
            byte[] bytes = Encoding.ASCII.GetBytes(value);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Writes char to the stream.
        /// </summary>
        /// <param name="stream">The stream to write to.</param>
        /// <param name="value">The value to write in the stream.</param>
        public static void Write(this Stream stream, char value)
        {
            // Only the low byte of the char is kept.
            stream.WriteByte((byte)value);
        }
    }
}
