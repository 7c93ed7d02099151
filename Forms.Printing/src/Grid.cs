namespace Forms.Printing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Forms.Printing.Pdf;

    /// <summary>
    /// Lays cells out in rows of one cell per column, row after row. Columns share the available
    /// width by their relative weights, and a row is as tall as its tallest cell.
    /// </summary>
    [Serializable]
    public sealed class Grid : Element
    {
        private readonly double[] m_weights;
        private readonly Element[] m_cells;
        private readonly Color[] m_backgrounds;
        private readonly GridLine[] m_lines;
        private readonly Color m_lineColor;

        private double[] m_columnX = new double[0];
        private double[] m_columnWidths = new double[0];
        private double[] m_rowY = new double[0];
        private double[] m_rowHeights = new double[0];

        /// <summary>
        /// Weights {1, 3} give the first column a quarter of the width. Cells are given row by row
        /// and a null cell keeps its place empty. Backgrounds and lines, when given, hold one entry
        /// per cell (a null background is not filled); the lines are drawn in lineColor.
        /// </summary>
        public Grid(IEnumerable<double> columnWeights, IEnumerable<Element> cells, IEnumerable<Color> backgrounds = null, IEnumerable<GridLine> lines = null, Color lineColor = null)
        {
            m_weights = columnWeights.ToArray();
            m_cells = cells.ToArray();
            m_backgrounds = backgrounds?.ToArray();
            m_lines = lines?.ToArray();
            m_lineColor = lineColor ?? Color.Black;
        }

        internal override IEnumerable<Element> Children
        {
            get { return m_cells.Where(cell => cell != null); }
        }

        private int RowCount
        {
            get { return m_weights.Length == 0 ? 0 : (m_cells.Length + m_weights.Length - 1) / m_weights.Length; }
        }

        /// <summary>
        /// The grid takes the full available width; each cell is measured once, at its column's
        /// width.
        /// </summary>
        protected override Size InternalMeasure(double width)
        {
            int columns = m_weights.Length;
            double totalWeight = m_weights.Sum();
            m_columnX = new double[columns];
            m_columnWidths = new double[columns];
            double x = 0.0;
            for (int i = 0; i < columns; i++)
            {
                m_columnX[i] = x;
                m_columnWidths[i] = width * m_weights[i] / totalWeight;
                x += m_columnWidths[i];
            }

            m_rowY = new double[RowCount];
            m_rowHeights = new double[RowCount];
            double y = 0.0;
            for (int row = 0; row < RowCount; row++)
            {
                m_rowY[row] = y;
                for (int column = 0; column < columns && row * columns + column < m_cells.Length; column++)
                {
                    var cell = m_cells[row * columns + column];
                    if (cell != null)
                    {
                        cell.Measure(m_columnWidths[column]);
                        m_rowHeights[row] = Math.Max(m_rowHeights[row], cell.ComputedSize.Height);
                    }
                }

                y += m_rowHeights[row];
            }

            return new Size(width, y);
        }

        /// <summary>
        /// Each cell is placed in its slot by its own alignments, 0 being top and left.
        /// </summary>
        protected override void InternalPosition()
        {
            for (int i = 0; i < m_cells.Length; i++)
            {
                var cell = m_cells[i];
                if (cell != null)
                {
                    int row = i / m_weights.Length;
                    int column = i % m_weights.Length;
                    double dx = m_columnX[column] + (m_columnWidths[column] - cell.ComputedSize.Width) * cell.HorizontalAlignment;
                    double dy = m_rowY[row] + (m_rowHeights[row] - cell.ComputedSize.Height) * cell.VerticalAlignment;
                    cell.Position(AbsoluteMatrix.Translate(dx, dy));
                }
            }
        }

        /// <summary>
        /// Fills the cell backgrounds, then strokes the flagged edges of each cell.
        /// </summary>
        protected override void InternalDraw(PdfContentBuilder builder)
        {
            int count = RowCount * m_weights.Length;
            for (int i = 0; m_backgrounds != null && i < Math.Min(count, m_backgrounds.Length); i++)
            {
                var color = m_backgrounds[i];
                if (color != null && !color.IsTransparent)
                {
                    var cell = GetSlot(i);
                    builder.SetFillColor(color.R, color.G, color.B);
                    builder.DrawRectangle(cell.X, cell.Y, cell.Width, cell.Height);
                    builder.Fill();
                }
            }

            if (m_lines == null)
            {
                return;
            }

            builder.SetStrokeColor(m_lineColor.R, m_lineColor.G, m_lineColor.B);
            builder.SetThickness(1.0);
            for (int i = 0; i < Math.Min(count, m_lines.Length); i++)
            {
                var cell = GetSlot(i);
                var lines = m_lines[i];
                if ((lines & GridLine.Top) != 0)
                {
                    DrawEdge(builder, cell.X, cell.Y, cell.Right, cell.Y);
                }

                if ((lines & GridLine.Bottom) != 0)
                {
                    DrawEdge(builder, cell.X, cell.Bottom, cell.Right, cell.Bottom);
                }

                if ((lines & GridLine.Left) != 0)
                {
                    DrawEdge(builder, cell.X, cell.Y, cell.X, cell.Bottom);
                }

                if ((lines & GridLine.Right) != 0)
                {
                    DrawEdge(builder, cell.Right, cell.Y, cell.Right, cell.Bottom);
                }
            }
        }

        private Rectangle GetSlot(int index)
        {
            int row = index / m_weights.Length;
            int column = index % m_weights.Length;
            return new Rectangle(m_columnX[column], m_rowY[row], m_columnWidths[column], m_rowHeights[row]);
        }

        private static void DrawEdge(PdfContentBuilder builder, double x1, double y1, double x2, double y2)
        {
            builder.MoveTo(x1, y1);
            builder.LineTo(x2, y2);
            builder.Stroke();
        }
    }
}
