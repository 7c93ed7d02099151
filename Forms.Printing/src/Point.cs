/*
 * Immutable pair of double coordinates, shown as [x, y] in the debugger.
 */
namespace Forms.Printing
{
    using System;
    using System.Runtime.CompilerServices;

    using System.Diagnostics;

    [DebuggerDisplay("[{m_x}, {m_y}]")]
    [Serializable]
    public struct Point
    {
        private readonly double m_x;
        private readonly double m_y;

        public Point(double x, double y)
        {
            m_x = x;
            m_y = y;
        }

        public double X => m_x;

        public double Y => m_y;
    }
}
