/*
 * Parses one glyph of the glyf table into points and contours. GlyfPoint keeps a point's flag byte
 * and absolute coordinates, and its properties test single flag bits. Glyf reads the contour count
 * and bounding box. For a glyph with contours it then reads the contour endpoints, the
 * instructions, the flags with their repeat runs, all x deltas, then all y deltas. Finally it
 * groups the points into contours, closing each one by repeating its first point. A composite
 * glyph (-1) or one with no contours keeps only its header, with no points or contours.
 */
using System;
using System.Collections;

namespace Forms.Printing.Ttf {
    /// <summary>
    /// Encapsulates a single ttf contour
    /// </summary>
    [Serializable]
    public class GlyfContour {
        public GlyfContour() {
        }

        public ArrayList m_points = new ArrayList();
    }

    /// <summary>
    /// Encapsulates a single ttf point
    /// </summary>
    [Serializable]
    public class GlyfPoint {
        public GlyfPoint() {
        }

        public byte m_flags = 0;

        public int m_x = 0;
        public int m_y = 0;

        /// <summary>
        /// Bit 0 set marks a point on the outline; clear marks a control point.
        /// </summary>
        public bool IsOnCurve {
            get {
                return (m_flags & 0x01) != 0;
            }
        }

        public bool XIsOneByte {
            get {
                return (m_flags & 0x02) != 0;
            }
        }

        public bool YIsOneByte {
            get {
                return (m_flags & 0x04) != 0;
            }
        }

        /// <summary>
        /// When set, the next byte in the flag stream gives how many further points reuse this
        /// flag; the constructor reads that byte directly.
        /// </summary>
        public bool Repeat {
            get {
                return (m_flags & 0x08) != 0;
            }
        }

        /// <summary>
        /// For a one-byte x it means the delta is added rather than subtracted; for a two-byte x it
        /// means x repeats the previous value and no bytes are read.
        /// </summary>
        public bool XIsSame {
            get {
                return (m_flags & 0x10) != 0;
            }
        }

        /// <summary>
        /// Same meaning as XIsSame, applied to y.
        /// </summary>
        public bool YIsSame {
            get {
                return (m_flags & 0x20) != 0;
            }
        }
    }

    /// <summary>
    /// Encapsulates a single truetype glyf element
    /// </summary>
    [Serializable]
    public class Glyf {
        private readonly int m_index;
        /// <summary>Should be -1 for compound glyfs</summary>
        private readonly Int16 m_numberOfContours;
        private readonly Int16 m_xMin;
        private readonly Int16 m_yMin;
        private readonly Int16 m_xMax;
        private readonly Int16 m_yMax;
        private readonly ushort[] m_endPtsOfContours;
        private readonly ushort m_instructionLength;
        private readonly byte[] m_instructions;
        private readonly ArrayList m_points;
        private readonly ArrayList m_contours;

        /// <summary>
        /// Get the glyf index inside the glyf table
        /// </summary>
        public int Index {
            get {
                return m_index;
            }
        }

        /// <summary>
        /// All contours
        /// </summary>
        public ArrayList Contours {
            get {
                return m_contours;
            }
        }

        public ArrayList Points {
            get {
                return m_points;
            }
        }

        public Int16 NumberOfContours {
            get {
                return m_numberOfContours;
            }
        }

        public ushort[] EndPtsOfContours {
            get {
                return m_endPtsOfContours;
            }
        }

        private string m_name;
        public string Name {
            get {
                return m_name;
            }

            set {
                m_name = value;
            }
        }

        /// <summary>
        /// In font units, and cast to Int16.
        /// </summary>
        public Int16 Width {
            get {
                return (Int16)(m_xMax - m_xMin);
            }
        }

        public Int16 Height {
            get	{
                return (Int16)(m_yMax - m_yMin);
            }
        }

        /// <summary>
        /// Origin at (xMin, yMin) with the width and height above.
        /// </summary>
        public Rectangle BBox {
            get {
                return new Rectangle(m_xMin, m_yMin, this.Width, this.Height);
            }
        }

        public Int16 XMin {
            get {
                return m_xMin;
            }
        }

        public Int16 XMax {
            get {
                return m_xMax;
            }
        }

        public Int16 YMin {
            get {
                return m_yMin;
            }
        }

        public Int16 YMax {
            get {
                return m_yMax;
            }
        }
    
        /// <summary>
        /// Creates a new empty glyf, with the specified index
        /// </summary>
        /// <param name="index">Index of this glyf in the glyf table</param>
        public Glyf(int index) {
            m_index = index;

            m_points = new ArrayList();

            m_numberOfContours = 0;
            m_xMin = 0;
            m_yMin = 0;
            m_xMax = 0;
            m_yMax = 0;
            m_endPtsOfContours = new ushort[0];
            m_instructionLength = 0;
            m_instructions = new byte[0];

            m_contours = new ArrayList();
        }

        /// <summary>
        /// Initialize a new ttf glyph
        /// </summary>
        /// <param name="stream">stream</param>
        /// <param name="index">Index of this glyf in the glyf table</param>
        public Glyf(TtfStream stream, int index) 
        {
            m_index = index;

            m_points = new ArrayList();
            m_contours = new ArrayList();

            // The header fields come in file order: contour count, then xMin, yMin, xMax and yMax.
            m_numberOfContours = stream.ReadInt16();
            m_xMin = stream.ReadInt16();
            m_yMin = stream.ReadInt16();
            m_xMax = stream.ReadInt16();
            m_yMax = stream.ReadInt16();

            if (m_numberOfContours == -1) {
                // Composite glyphs are not read
            }
            else if(m_numberOfContours > 0) {
                // Read endPtsOfContours 
                m_endPtsOfContours = new ushort[m_numberOfContours];
                for (int i = 0; i < m_endPtsOfContours.Length; i++) {
                    m_endPtsOfContours[i] = stream.ReadUInt16();
                }

                // Read instructions
                m_instructionLength = stream.ReadUInt16();
                m_instructions = new byte[m_instructionLength];

                for (int i = 0; i < m_instructions.Length; i++) {
                    m_instructions[i] = stream.ReadUInt8();
                }

                // Read flags
                int numPoints = 1 + m_endPtsOfContours[m_numberOfContours - 1];

                byte previousFlag = 0;
                byte repeatFlag = 0;
                // Example: a flag with bit 3 set followed by the count 2 gives three points with
                // that flag, and 2 bytes are read from the stream.
                for (int i = 0; i < numPoints; i++) {
                    GlyfPoint glyfPoint = new GlyfPoint();
                    if(repeatFlag != 0) {
                        // Use the previous byte flag
                        glyfPoint.m_flags = previousFlag;
                        repeatFlag--;
                    }
                    else {
                        // Read the new flag
                        glyfPoint.m_flags = stream.ReadUInt8();

                        // Test if the points are repeated
                        if ((glyfPoint.m_flags & 0x8) != 0) {
                            repeatFlag = stream.ReadUInt8();
                            previousFlag = glyfPoint.m_flags;
                        }
                    }

                    m_points.Add(glyfPoint);
                }

                // Read coordinates
                int x = 0;
                // Coordinates are deltas from the previous point, the first one from 0. For
                // example, one-byte +10, one-byte -3 and a two-byte "same" give x = 10, 7, 7.
                foreach (GlyfPoint glyfPoint in m_points) {
                    if (glyfPoint.XIsOneByte) {
                        if (glyfPoint.XIsSame) {
                            glyfPoint.m_x = x + stream.ReadUInt8();
                        }
                        else {
                            glyfPoint.m_x = x - stream.ReadUInt8();
                        }
                    }
                    else {
                        if (glyfPoint.XIsSame) {
                            glyfPoint.m_x = x;
                        }
                        else {
                            glyfPoint.m_x = x + stream.ReadInt16();
                        }
                    }

                    x = glyfPoint.m_x;
                }

                // All y values follow all x values in the file, so this pass can only start after
                // the x pass ends.
                int y = 0;
                foreach (GlyfPoint glyfPoint in m_points) {
                    if (glyfPoint.YIsOneByte) {
                        if (glyfPoint.YIsSame) {
                            glyfPoint.m_y = y + stream.ReadUInt8();
                        }
                        else {
                            glyfPoint.m_y = y - stream.ReadUInt8();
                        }
                    }
                    else {
                        if (glyfPoint.YIsSame) {
                            glyfPoint.m_y = y;
                        }
                        else {
                            glyfPoint.m_y = y + stream.ReadInt16();
                        }
                    }

                    y = glyfPoint.m_y;
                }

                // Build the contours
                int pos = 0;
                for (int i = 0; i < m_numberOfContours; i++) {
                    GlyfContour contour = new GlyfContour();

                    // Takes points up to and including this contour's endpoint; the count check
                    // stops a bad endpoint from reading past the points.
                    while (pos <= m_endPtsOfContours[i] && pos < m_points.Count) {
                        contour.m_points.Add(m_points[pos]);
                        pos++;
                    }

                    // repeat last point
                    if (contour.m_points.Count > 0) {
                        // Closes the contour, so 4 points become 5 entries.
                        contour.m_points.Add(contour.m_points[0]);
                    }
                    m_contours.Add(contour);
                }

                // Align bytes
                stream.WordAlign();
            }
        }
    }
}
