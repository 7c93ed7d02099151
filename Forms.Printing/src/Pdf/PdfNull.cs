using System;
using System.IO;

namespace Forms.Printing.Pdf
{
    /// <summary>
    /// The null value in a PDF file.
    /// </summary>
    [Serializable]
    public sealed class PdfNull : PdfElement
    {
        /// <summary>
        /// This is a single shared instance. The private constructor prevents creating any others.
        /// </summary>
        private static readonly PdfNull s_instance = new PdfNull();

        /// <summary>
        /// Gets the single instance of the PdfNull class.
        /// </summary>
        public static PdfNull Instance
        {
            get
            {
                return s_instance;
            }
        }

        private PdfNull()
        {
        }

        /// <summary>
        /// Writes PDf element into the specified output stream.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="stream"/> is equal to <see langword="null"/>.</exception>
        /// <exception cref="ArgumentException"><paramref name="stream"/> cannot be written.</exception>
        public override void WriteTo(Stream stream)
        {
            // This writes the PDF keyword null. No other state is involved.
            StreamUtils.Write(stream, "null");
        }
    }
}
