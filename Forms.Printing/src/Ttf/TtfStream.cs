using System;
using System.IO;
using System.Text;

namespace Forms.Printing.Ttf {
    /// <summary>
    /// Reads the big-endian values of a TrueType file from a seekable stream
    /// </summary>
    public class TtfStream {
        private readonly Stream m_stream;

        public TtfStream(Stream stream) {
            m_stream = stream;
        }

        /// <summary>
        /// Offset from the start of the font file
        /// </summary>
        public uint Position {
            get {
                return (uint)m_stream.Position;
            }
        }

        public void Seek(uint offset) {
            m_stream.Seek(offset, SeekOrigin.Begin);
        }

        /// <summary>
        /// Reading past the end of the file throws.
        /// </summary>
        public byte ReadUInt8() {
            int b = m_stream.ReadByte();
            if (b < 0) {
                throw new EndOfStreamException();
            }
            return (byte)b;
        }

        public ushort ReadUInt16() {
            return (ushort)((ReadUInt8() << 8) | ReadUInt8());
        }

        public short ReadInt16() {
            return (short)ReadUInt16();
        }

        public uint ReadUInt32() {
            return ((uint)ReadUInt16() << 16) | ReadUInt16();
        }

        public string ReadASCIIString(int length) {
            byte[] bytes = new byte[length];
            for (int i = 0; i < length; i++) {
                bytes[i] = ReadUInt8();
            }
            return Encoding.ASCII.GetString(bytes);
        }

        /// <summary>
        /// Moves to the next even offset, where the next glyph of the glyf table starts
        /// </summary>
        public void WordAlign() {
            if ((m_stream.Position & 1) != 0) {
                m_stream.Seek(1, SeekOrigin.Current);
            }
        }
    }
}
