using System;
using System.Globalization;
using System.IO;

namespace Forms.Printing.Pdf
{
    /// <summary>
    /// The base of every object written in a PDF file.
    /// </summary>
    [Serializable]
    public abstract class PdfElement
    {
        /// <summary>
        /// Initializes a new instance of PdfElement class.
        /// </summary>
        protected PdfElement()
        {
        }

        /// <summary>
        /// Writes PDf element into the specified output stream.
        /// </summary>
        /// <param name="stream">The stream to write to.</param>
        public abstract void WriteTo(Stream stream);

        /// <summary>
        /// Wraps a plain value as a PDF element: a PdfElement is kept, null becomes the PDF null,
        /// integral numbers become PdfInteger, other numbers PdfReal and strings PdfString.
        /// </summary>
        /// <exception cref="ArgumentException"><paramref name="value"/> has no PDF form.</exception>
        protected static PdfElement FromObject(object value)
        {
            switch (value)
            {
                case null:
                    return PdfNull.Instance;
                case PdfElement element:
                    return element;
                case string text:
                    return new PdfString(text);
                case int _:
                case short _:
                case ushort _:
                case long _:
                case uint _:
                case byte _:
                case sbyte _:
                    return new PdfInteger(Convert.ToInt32(value, CultureInfo.InvariantCulture));
                case double _:
                case float _:
                case decimal _:
                    return new PdfReal(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                default:
                    throw new ArgumentException("No PDF element for a value of type " + value.GetType().FullName, nameof(value));
            }
        }
    }
}
