/*
 * Renders a form grid of rows, columns and a flat cell array in three ways: as a flexbox HTML
 * layout for responsive views, as an HTML table with pixel column widths for every other view
 * type, and as a printing Grid for PDF. Cells are stored row-major, so the cell at row i, column j
 * is Cells[i * Columns.Length + j], and both HTML paths depend on that layout. ReadData fills the
 * three arrays from XML, and SetParent walks them to attach each child to this grid, so the arrays
 * must be set before SetParent runs. Each cell's border and background styles become CSS in HTML
 * and become line flags and colours in PDF.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Math = System.Math;
using Forms.Printing;
using Forms.Module.Common.Model;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    public sealed class GridElement : ContainableElement
    {
        /// <summary>
        /// Rendering uses only the length of this array: it sets how many blocks of Columns.Length
        /// cells are read from m_Cells.
        /// </summary>
        private RowElement[] m_Rows;
        private ColumnElement[] m_Columns;
        /// <summary>
        /// Flat row-major cell array. The responsive path tolerates a short or sparse array, but
        /// the table path indexes it directly and so expects Rows.Length * Columns.Length non-null
        /// entries.
        /// </summary>
        private CellElement[] m_Cells;

        /// <summary>
        /// A grid reports no fixed height of its own.
        /// </summary>
        public override int GetHeight()
        {
            return 0;
        }

        /// <summary>
        /// The grid registers nothing itself; registration is passed only to cells that have
        /// content.
        /// </summary>
        public override void RegisterContext(RegistrationContext registrationContext)
        {
            foreach (var cell in Cells)
            {
                if (cell.Content != null)
                {
                    cell.Content.RegisterContext(registrationContext);
                }
            }
        }

        /// <summary>
        /// Maps a border style to a pixel width: Light gives 1, Bold gives 2, and None or any other
        /// value gives 0, which the table path treats as no border.
        /// </summary>
        private int GetBorderWidth(CellBorderStyle style)
        {
            switch (style)
            {
                case CellBorderStyle.Light:
                    return 1;

                case CellBorderStyle.Bold:
                    return 2;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Each row becomes a wrapping flex container, and each column becomes a div inside it.
        /// Cell content gets the full availableWidth rather than a per-column share.
        /// </summary>
        private void GenerateHtmlContentGridResponsive(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            for (int i = 0; i < Rows.Length; i++)
            {
                writer.WriteStartElement("div");
                writer.WriteAttributeString("style", "width: 100%; display: flex; flex-wrap : wrap");
                for (int j = 0; j < Columns.Length; j++)
                {
                    // The width is the column's WidthResponsive percentage, or otherwise an equal
                    // CSS share, such as "calc(100%/ 3)" for three columns. An absent max or min
                    // width adds an empty entry, so the joined style can hold empty ";;" segments.
                    var columnStyle = new[]
                    {
                        "float: left",
                        "box-sizing: border-box",
                        Columns[j].WidthResponsive.HasValue ? string.Format(" width: {0}% ", Columns[j].WidthResponsive.Value) : string.Format(" width:calc(100%/ {0})", Columns.Count()),
                        Columns[j].MaxWidth.HasValue ? string.Format("max-width : {0}px", Columns[j].MaxWidth.Value) : string.Empty,
                        Columns[j].MinWidth.HasValue ? string.Format("min-width : {0}px", Columns[j].MinWidth.Value) : string.Empty,
                    };

                    writer.WriteStartElement("div");
                    writer.WriteAttributeString("style",
                        string.Join(";", columnStyle)
                        );

                    // Row-major index: with 2 columns, row 1, column 0 gives 1 * 2 + 0 = 2. The
                    // length check and the null-conditional leave the column div empty when a cell
                    // is missing.
                    var index = i * Columns.Length + j;
                    if (Cells.Length > index)
                    {
                        var cell = Cells[index];
                        if (cell?.Content != null)
                        {
                            cell.Content.GenerateHtml(writer, context, view, availableWidth, forTouchDevice, false, false);
                        }
                    }

                    writer.WriteEndElement();
                }

                // Closes the row's flex container after all of its column divs.
                writer.WriteEndElement();
            }

        }

        /// <summary>
        /// Emits a table whose colgroup fixes each column's pixel width from the column weights,
        /// then one tr per row and one td per column, styled from each cell's borders, background
        /// and vertical alignment.
        /// </summary>
        private void GenerateHtmlContentGridClassique(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            writer.WriteStartElement("table");
            writer.WriteAttributeString("class", "fm_grid");

            // Total weight of all columns; the colgroup loop subtracts each column's weight as
            // that column is assigned.
            double remainingWeight = 0.0;
            foreach (var column in Columns)
            {
                remainingWeight += column.Weight;
            }

            // The widths are kept so that each cell's content can later be given its own column's
            // width minus its side borders.
            var columnWidth = new int[Columns.Length];
            var remainingWidth = availableWidth;
            writer.WriteStartElement("colgroup");
            for (int j = 0; j < Columns.Length; j++)
            {
                // Each column gets its share of what is left rather than of the whole width, so
                // truncation losses go to the last column and the widths sum to availableWidth.
                // Example: 100 px with weights 1,1,1 gives 33, then 33 (67 * 1/2), then 34. If all
                // weights are zero every column gets 0 px.
                columnWidth[j] = remainingWeight > 0 ? (int)(remainingWidth * (Columns[j].Weight / remainingWeight)) : 0;
                remainingWidth -= columnWidth[j];
                remainingWeight -= Columns[j].Weight;

                writer.WriteStartElement("col");
                writer.WriteAttributeString("style", string.Format("width: {0}px;", columnWidth[j]));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            for (int i = 0; i < Rows.Length; i++)
            {
                writer.WriteStartElement("tr");
                for (int j = 0; j < Columns.Length; j++)
                {
                    writer.WriteStartElement("td");
                    writer.WriteAttributeString("class", "fm_grid_cell");

                    // Direct row-major index with no bounds or null check, unlike the responsive
                    // path.
                    var cell = Cells[i * Columns.Length + j];
                    var style = new System.Text.StringBuilder();

                    var leftBorderWidth = GetBorderWidth(cell.LeftBorderStyle);
                    var topBorderWidth = GetBorderWidth(cell.TopBorderStyle);
                    var rightBorderWidth = GetBorderWidth(cell.RightBorderStyle);
                    var bottomBorderWidth = GetBorderWidth(cell.BottomBorderStyle);

                    // When all four sides share one width, a single border shorthand is written;
                    // otherwise each non-zero side gets its own declaration. For example, Light
                    // left with Bold top gives "border-left: 1px …; border-top: 2px …;", and four
                    // None sides write no border at all.
                    if (leftBorderWidth == topBorderWidth && leftBorderWidth == rightBorderWidth && leftBorderWidth == bottomBorderWidth)
                    {
                        if (leftBorderWidth != 0)
                        {
                            style.AppendFormat("border: {0}px solid {1};", leftBorderWidth, Theme.BorderColorGrid);
                        }
                    }
                    else
                    {
                        if (leftBorderWidth != 0)
                        {
                            style.AppendFormat("border-left: {0}px solid {1};", leftBorderWidth, Theme.BorderColorGrid);
                        }
                        if (topBorderWidth != 0)
                        {
                            style.AppendFormat("border-top: {0}px solid {1};", topBorderWidth, Theme.BorderColorGrid);
                        }
                        if (rightBorderWidth != 0)
                        {
                            style.AppendFormat("border-right: {0}px solid {1};", rightBorderWidth, Theme.BorderColorGrid);
                        }
                        if (bottomBorderWidth != 0)
                        {
                            style.AppendFormat("border-bottom: {0}px solid {1};", bottomBorderWidth, Theme.BorderColorGrid);
                        }
                    }

                    // Rounded corners go only on the grid's four outer corner cells, and only when
                    // both sides meeting at that corner have a border; a one-cell grid bordered on
                    // all sides gets all four radii.
                    if (leftBorderWidth != 0 && topBorderWidth != 0 && j == 0 && i == 0)
                    {
                        style.Append(string.Format("-webkit-border-top-left-radius: {0}px;", Theme.BorderRadiusGrid));
                    }
                    if (rightBorderWidth != 0 && topBorderWidth != 0 && j == Columns.Length - 1 && i == 0)
                    {
                        style.Append(string.Format("-webkit-border-top-right-radius: {0}px;", Theme.BorderRadiusGrid));
                    }
                    if (leftBorderWidth != 0 && bottomBorderWidth != 0 && j == 0 && i == Rows.Length - 1)
                    {
                        style.Append(string.Format("-webkit-border-bottom-left-radius: {0}px;", Theme.BorderRadiusGrid));
                    }
                    if (rightBorderWidth != 0 && bottomBorderWidth != 0 && j == Columns.Length - 1 && i == Rows.Length - 1)
                    {
                        style.Append(string.Format("-webkit-border-bottom-right-radius: {0}px;", Theme.BorderRadiusGrid));
                    }

                    // Light, Dark and ExtraLight map to theme colours; any other background style
                    // writes no background-color.
                    if (cell.BackgroundStyle == CellBackgroundStyle.Light)
                    {
                        style.Append(string.Format("background-color: {0};", Theme.BackgroundColorCellLight));
                    }
                    else
                        if (cell.BackgroundStyle == CellBackgroundStyle.Dark)
                    {
                        style.Append(string.Format("background-color: {0};", Theme.BackgroundColorCellDark));
                    }
                    else
                            if (cell.BackgroundStyle == CellBackgroundStyle.ExtraLight)
                    {
                        style.Append(string.Format("background-color: {0};", Theme.BackgroundColorCellExtraLight));
                    }

                    // The alignment is a number compared within VAlign.epsilon; a value not near
                    // center or bottom stays "top". No vertical-align is written for an empty
                    // cell.
                    if (cell.Content != null)
                    {
                        var vAlignment = "top";
                        if (Math.Abs(cell.Content.GetVerticalAlignment() - VAlign.center) <= VAlign.epsilon)
                        {
                            vAlignment = "middle";
                        }
                        if (Math.Abs(cell.Content.GetVerticalAlignment() - VAlign.bottom) <= VAlign.epsilon)
                        {
                            vAlignment = "bottom";
                        }
                        style.AppendFormat("vertical-align: {0};", vAlignment);
                    }

                    // The style attribute is written only when something was appended, and it must
                    // come before the content, because XmlWriter accepts attributes only before an
                    // element's children.
                    if (style.Length > 0)
                    {
                        writer.WriteAttributeString("style", style.ToString());
                    }

                    if (cell.Content != null)
                    {
                        // Content width is the column width minus the left and right borders: a
                        // 150 px column with a Light left and a Bold right border gives 150 - (1 +
                        // 2) = 147 px.
                        cell.Content.GenerateHtml(writer, context, view, columnWidth[j] - (leftBorderWidth + rightBorderWidth), forTouchDevice, false, false);
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
        /// <summary>
        /// Responsive views get the flexbox layout; every other view type gets the fixed-width
        /// table.
        /// </summary>
        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            if (view.ViewType == ViewType.Responsive)
            {
                GenerateHtmlContentGridResponsive(writer, context, view, availableWidth, forTouchDevice, omitContainer);
            }
            else
            {
                GenerateHtmlContentGridClassique(writer, context, view, availableWidth, forTouchDevice, omitContainer);
            }

        }

        /// <summary>
        /// Maps a background style to a PDF colour: Dark and Light map to theme colours, and every
        /// other style, including ExtraLight, which the HTML table does colour, gives null.
        /// </summary>
        private Forms.Printing.Color GetBackgroundColor(CellElement cell)
        {
            switch (cell.BackgroundStyle)
            {
                case CellBackgroundStyle.Dark:
                    return Theme.InactiveControlLightLight;

                case CellBackgroundStyle.Light:
                    return Theme.InputBackgroundColor;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds line flags for each side whose style is not None, so PDF lines do not tell Light
        /// from Bold; Top and Left borders give Top | Left.
        /// </summary>
        private GridLine GetLines(CellElement cell)
        {
            var lines = GridLine.None;

            if (cell.TopBorderStyle != CellBorderStyle.None)
                lines |= GridLine.Top;

            if (cell.BottomBorderStyle != CellBorderStyle.None)
                lines |= GridLine.Bottom;

            if (cell.LeftBorderStyle != CellBorderStyle.None)
                lines |= GridLine.Left;

            if (cell.RightBorderStyle != CellBorderStyle.None)
                lines |= GridLine.Right;

            return lines;
        }

        /// <summary>
        /// If any non-null cell has a border on any side, the Grid gets per-cell line flags and a
        /// theme line colour; otherwise both are null. The loop returns at the first bordered cell.
        /// Both branches build the cell content the same way, each at the full availableWidth.
        /// </summary>
        protected override Forms.Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, ModelEditorBase model, int availableWidth)
        {
            foreach (var el in m_Cells)
            {
                if ( el != null && (el.TopBorderStyle != CellBorderStyle.None ||
                    el.BottomBorderStyle != CellBorderStyle.None ||
                    el.LeftBorderStyle != CellBorderStyle.None ||
                    el.RightBorderStyle != CellBorderStyle.None) )
                {
                    return new Grid(
                        Columns.Select(c => c.Weight),
                        Cells.Select(c => c.Content == null ? null : c.Content.GeneratePdf(editionContext, printingContext, model, availableWidth)),
                        Cells.Select(c => GetBackgroundColor(c)),
                        Cells.Select(c => GetLines(c)),
                        Theme.InactiveControlLightLight);
                }
            }



            return new Grid(
                Columns.Select(c => c.Weight),
                Cells.Select(c => c.Content == null ? null : c.Content.GeneratePdf(editionContext, printingContext, model, availableWidth)),
                Cells.Select(c => GetBackgroundColor(c)),
                null,
                null);
        }

        /// <summary>
        /// The row, column and cell arrays stay null until ReadData or the property setters assign
        /// them.
        /// </summary>
        internal GridElement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        /// <summary>
        /// After the base call, every row, column and cell is reparented to this grid; the arrays
        /// must already be set.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            foreach (var row in m_Rows) row.SetParent(this);
            foreach (var column in m_Columns) column.SetParent(this);
            foreach (var cell in m_Cells) cell.SetParent(this);
        }

        /// <summary>
        /// Each collection falls back to an empty array, so later loops see zero items instead of
        /// null; base.ReadData runs after the grid's own fields are read.
        /// </summary>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Rows = ReadEntities<RowElement>(this, entities, element, "Rows", new RowElement[] { });
            m_Columns = ReadEntities<ColumnElement>(this, entities, element, "Columns", new ColumnElement[] { });
            m_Cells = ReadEntities<CellElement>(this, entities, element, "Cells", new CellElement[] { });
            base.ReadData(entities, element);
        }

        /// <summary>
        /// The setters replace the arrays without calling SetParent on the new children.
        /// </summary>
        public RowElement[] Rows { get { return m_Rows; } set { m_Rows = value; } }
        public ColumnElement[] Columns { get { return m_Columns; } set { m_Columns = value; } }
        public CellElement[] Cells { get { return m_Cells; } set { m_Cells = value; } }

        /// <summary>
        /// A grid gets a preset width of 400.
        /// </summary>
        public override int? DefaultWidth
        {
            get { return 400; }
        }

        /// <summary>
        /// Each Accept overload double-dispatches to the visitor or switch member for GridElement.
        /// </summary>
        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IElementVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IElementSwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
