/*
 * Defines a category chart element that loads its settings from stored XML, writes them as a
 * client-side chart tag for HTML output, and draws the same chart itself as a PDF canvas. In the
 * PDF path, each item of a multiple-insert field becomes a category, and gaps between dates can be
 * filled in. Each series then becomes From/To value points, stacked or side by side, and a rounded
 * value range and margins are derived from them. Categories and bar slots are laid out before
 * bands, axes, grid lines, labels, legends and series shapes are emitted. The private helper
 * classes carry this intermediate layout state between stages, so each series' points must stay
 * index-aligned with the category list throughout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Forms.Printing;
using Forms.Module.Common.Model;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Chart bound to a multiple-insert model field: the items form the categories on one axis, and
    /// each configured series reads a numeric field of the same items for the value axis.
    /// </summary>
    public sealed class CategoryChartElement : SingleValueSourceElement
    {
        private int m_Height;
        private ModelField m_CategoryAxisField;
        /// <summary>
        /// Series in the order they are written and drawn; ReadData defaults this to an empty array
        /// when the setting is absent.
        /// </summary>
        private CategoryChartSeriesElement[] m_Series;
        /// <summary>
        /// Vertical puts categories along the horizontal axis and values along the vertical one;
        /// Horizontal swaps them.
        /// </summary>
        private CategoryChartOrientation m_Orientation;
        /// <summary>
        /// When true, the series values of a category are summed and bar series share one slot;
        /// when false, each bar series gets its own slot.
        /// </summary>
        private bool m_Stack;
        /// <summary>
        /// Shaded value ranges; in PDF output they also widen the computed value range so that each
        /// band lies inside it.
        /// </summary>
        private CategoryChartPlotBandElement[] m_ValuePlotBands;
        /// <summary>
        /// Optional override of the computed minimum; the PDF path still forces the range to
        /// include zero after applying it.
        /// </summary>
        private double? m_YMinValue;
        private double? m_YMaxValue;
        private bool m_ShowXLabels;
        private bool m_ShowXTicks;
        private bool m_ShowXLines;
        private bool m_ShowYLabels;
        private bool m_ShowYTicks;
        private bool m_ShowYLines;
        private bool m_ShowLegend;
        #region _Point (class)
        /// <summary>
        /// One series value in one category, in value units: From is the running stack total before
        /// it (0 when not stacking) and To adds the item's value.
        /// </summary>
        private class _Point
        {
            public decimal From { get; set; }
            public decimal To { get; set; }
        }
        #endregion
        #region _Series (class)
        /// <summary>
        /// Per-series working state for PDF output; Points gets one entry per category, in the same
        /// order as the category list.
        /// </summary>
        private class _Series
        {
            public _Series(CategoryChartSeriesElement entity)
            {
                Points = new List<_Point>();
                Entity = entity;
            }

            public List<_Point> Points { get; private set; }
            public CategoryChartSeriesElement Entity { get; private set; }
            
            /// <summary>
            /// Index into each category's Bars list; it stays 0 when stacking, since every bar then
            /// shares the single slot.
            /// </summary>
            public int BarIndex { get; set; }
        }
        #endregion
        #region _Bar (class)
        /// <summary>
        /// A bar slot along the category axis, in plot coordinates, set during layout.
        /// </summary>
        private class _Bar
        {
            public double From { get; set; }
            public double Size { get; set; }
        }
        #endregion
        #region _Category (class)
        /// <summary>
        /// One position on the category axis. Editor links back to the item's category field and is
        /// null for a date inserted to fill a gap; From and To are set during layout, 5 units
        /// inside the category's slot.
        /// </summary>
        private class _Category
        {
            public Common.Model.ModelFieldEditorBase Editor { get; protected set; }
            public string Label { get; protected set; }
            public double From { get; set; }
            public double To { get; set; }
            public double Mid => (From + To) / 2;

            /// <summary>
            /// Counts bar series while points are built, is reduced to 1 when stacking, and then
            /// decides how many bars the layout splits the category into.
            /// </summary>
            public int BarCount { get; set; }
            public List<_Bar> Bars { get; set; }

            public _Category()
            {
            }

            public _Category(Common.Model.ModelFieldEditorBase editor)
            {
                Editor = editor;
                Label = ChartUtils.GetLabel(editor);
            }
        }
        #endregion
        #region _Legend (class)
        /// <summary>
        /// A legend entry: the series name next to a 6×6 filled square in the series color.
        /// </summary>
        private class _Legend
        {
            private readonly Text m_text;
            private readonly Shape m_indicator;

            public _Legend(string name, Color color, Font font)
            {
                m_text = new Text(name, font, false, Theme.TextSize, Theme.TextColor, TextAlignment.Left, false);
                m_indicator = new Shape(6, 6, new[]
                {
                    new Path(
                        new Forms.Printing.Color(color.R, color.G, color.B),
                        new Forms.Printing.Color(color.R, color.G, color.B),
                        new Point(0, 0),
                        new PathSegment[]
                        {
                            new LineTo(6, 0),
                            new LineTo(6, 6),
                            new LineTo(0, 6)
                        })
                });
            }

            /// <summary>
            /// Equals the horizontal advance DrawLegendsIn makes per entry: indicator width, a
            /// 5-unit gap, text width and a 10-unit gap, hence the added 15.
            /// </summary>
            public double TotalWidth => m_text.GetWidth() + m_indicator.Width + 15;

            /// <summary>
            /// Draws the rows keyed by row index, 10 units apart starting at startingY; within a
            /// row, entries run left to right, with the square lowered 3 units to sit beside the
            /// text.
            /// </summary>
            public static void DrawLegendsIn(Dictionary<int, List<_Legend>> legends, List<CanvasElement> elements, double startingX, double startingY)
            {
                foreach (var kvp in legends)
                {
                    var x = startingX;
                    var y = kvp.Key * 10 + startingY;
                    foreach (var l in kvp.Value)
                    {
                        elements.Add(new CanvasElement(x, y + 3, new Drawing(l.m_indicator, l.m_indicator.Width)));
                        x += l.m_indicator.Width + 5;
                        elements.Add(new CanvasElement(x, y, l.m_text));
                        x += l.m_text.GetWidth() + 10;
                    }
                }
            }
        }
        #endregion
        #region _DateCategory (class)
        /// <summary>
        /// Category for a date axis, with its label formatted at the chart's date step.
        /// </summary>
        private class _DateCategory : _Category
        {
            private readonly DateTime? m_value;

            public DateTime? Value => m_value;

            public _DateCategory(IDateModelFieldEditor editor, ChartUtils.CategoryDateStep step)
            {
                Editor = (Common.Model.ModelFieldEditorBase)editor;
                m_value = editor.Value;
                Label = ChartUtils.GetLabel(m_value, step);
            }

            /// <summary>
            /// Builds a filler category for a date missing between two items; Editor stays null, so
            /// every series counts zero for it.
            /// </summary>
            public _DateCategory(DateTime? value, ChartUtils.CategoryDateStep step)
            {
                m_value = value;
                Label = ChartUtils.GetLabel(m_value, step);
            }

            /// <summary>
            /// Returns the dated categories in input order, with one filler category for each step
            /// skipped between neighbours. Categories without a date editor or a date value are
            /// dropped, and at least one must remain because First throws on an empty sequence.
            /// Example with a Month step: items dated Jan 15 and Apr 15 get Feb 15 and Mar 15
            /// inserted between them. The input is expected to be ascending; a next date at or
            /// before the expected one adds no filler.
            /// </summary>
            public static List<_Category> SmoothCategories(IEnumerable<_Category> categories, ChartUtils.CategoryDateStep step)
            {
                var result = new List<_Category>();
                var cs = categories.Where(c => c.Editor is IDateModelFieldEditor && ((IDateModelFieldEditor)c.Editor).Value.HasValue);
                var dc = cs.First();
                result.Add(dc);
                foreach (var c in cs.Skip(1))
                {
                    // The expected date starts one step after the previous real category and
                    // advances from filler to filler until it reaches the next real date.
                    var date = ((IDateModelFieldEditor)dc.Editor).Value.Value;
                    var next = ((IDateModelFieldEditor)c.Editor).Value.Value;
                    var expected = GetNextExpectedDate(date, step);
                    while (next > expected)
                    {
                        var skipped = new _DateCategory(expected, step);
                        result.Add(skipped);
                        expected = GetNextExpectedDate(expected, step);
                    }
                    result.Add(c);
                    dc = c;
                }

                return result;
            }

            /// <summary>
            /// Only the Day, Month and Year steps are handled; any other step throws
            /// NotSupportedException.
            /// </summary>
            private static DateTime GetNextExpectedDate(DateTime date, ChartUtils.CategoryDateStep step)
            {
                switch (step)
                {
                    case ChartUtils.CategoryDateStep.Day:
                        return date.AddDays(1);
                    case ChartUtils.CategoryDateStep.Month:
                        return date.AddMonths(1);
                    case ChartUtils.CategoryDateStep.Year:
                        return date.AddYears(1);
                    default:
                        throw new NotSupportedException();
                }
            }
        }
        #endregion
        /// <summary>
        /// Reports 0 whatever Height holds.
        /// </summary>
        public override int GetHeight()
        {
            return 0;
        }

        /// <summary>
        /// Maps series type and orientation to the type name written as fm-type: Line and Area gain
        /// a vertical variant, and Bar becomes column or bar. Any other type yields an empty
        /// string.
        /// </summary>
        private string GetSeriesType(CategoryChartSeriesElement series)
        {
            switch (series.Type)
            {
                case CategoryChartSeriesType.Line:
                    return Orientation == CategoryChartOrientation.Vertical ? "line" : "verticalLine";
                case CategoryChartSeriesType.Area:
                    return Orientation == CategoryChartOrientation.Vertical ? "area" : "verticalArea";
                case CategoryChartSeriesType.Bar:
                    return Orientation == CategoryChartOrientation.Vertical ? "column" : "bar";
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes an fm-category-chart tag only when the value source is a model field of
        /// multiple-insert type; otherwise nothing is written. Settings go out as attributes, with
        /// booleans lowercased and numbers in invariant culture, followed by one child element per
        /// series and one per plot band.
        /// </summary>
        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            var valueSource = Value as ModelValueSource;
            var field = valueSource?.Field as MultipleInsertModelField;
            if (field != null)
            {
                writer.WriteStartElement("fm-category-chart");
                writer.WriteAttributeString("fm-width", availableWidth.ToString());
                writer.WriteAttributeString("fm-height", Height.ToString());
                // Points the client at the item list of the bound field inside the data model.
                writer.WriteAttributeString("fm-model", $"data.model.{field.FilteredName}.items");

                writer.WriteAttributeString("fm-show-x-labels", ShowXLabels.ToString().ToLower());
                writer.WriteAttributeString("fm-show-y-labels", ShowYLabels.ToString().ToLower());
                writer.WriteAttributeString("fm-show-x-ticks", ShowXTicks.ToString().ToLower());
                writer.WriteAttributeString("fm-show-y-ticks", ShowYTicks.ToString().ToLower());
                writer.WriteAttributeString("fm-show-x-lines", ShowXLines.ToString().ToLower());
                writer.WriteAttributeString("fm-show-y-lines", ShowYLines.ToString().ToLower());
                writer.WriteAttributeString("fm-show-legend", ShowLegend.ToString().ToLower());

                if (YMinValue.HasValue)
                {
                    writer.WriteAttributeString("fm-y-min", YMinValue.Value.ToString(CultureInfo.InvariantCulture));
                }
                if (YMaxValue.HasValue)
                {
                    writer.WriteAttributeString("fm-y-max", YMaxValue.Value.ToString(CultureInfo.InvariantCulture));
                }
                if (Stack)
                {
                    writer.WriteAttributeString("fm-stack", "true");
                }
                // Without a category field, neither fm-category nor fm-date-category is written.
                if (CategoryAxisField != null)
                {
                    writer.WriteAttributeString("fm-category", CategoryAxisField.FilteredName);
                    if (CategoryAxisField is DateModelField)
                    {
                        writer.WriteAttributeString("fm-date-category", "true");
                    }
                }

                foreach (var s in Series)
                {
                    writer.WriteStartElement("fm-category-chart-series");
                    writer.WriteAttributeString("fm-name", s.Name.French);
                    writer.WriteAttributeString("fm-field", s.ValueAxisField.FilteredName);
                    writer.WriteAttributeString("fm-type", GetSeriesType(s));
                    // Color and opacity are written only when the series has a color, with its
                    // alpha channel going out as fm-opacity.
                    if (s.Color.HasValue)
                    {
                        writer.WriteAttributeString("fm-color", s.Color.Value.ToRGBString());
                        writer.WriteAttributeString("fm-opacity", s.Color.Value.A.ToString(CultureInfo.InvariantCulture));
                    }
                    writer.WriteString(string.Empty);
                    writer.WriteEndElement();
                }

                foreach (var p in ValuePlotBands)
                {
                    writer.WriteStartElement("fm-category-chart-plot-band");
                    writer.WriteAttributeString("fm-from", p.From.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("fm-to", p.To.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("fm-color", p.Color.ToRGBString());
                    writer.WriteAttributeString("fm-opacity", p.Color.A.ToString(CultureInfo.InvariantCulture));
                    writer.WriteString(string.Empty);
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Draws the chart as a Canvas of availableWidth by Height. It returns null when the value
        /// source is not a multiple-insert field, when the model has no editor for that field, or
        /// when no category axis field is set.
        /// </summary>
        protected override Forms.Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, Common.Model.ModelEditorBase model, int availableWidth)
        {
            var valueSource = Value as ModelValueSource;
            if (valueSource != null && valueSource.Field is MultipleInsertModelField)
            {
                // Finds the editor whose descriptor is the bound field; the cast requires that
                // editor to be a MultipleInsertModelFieldEditor.
                var field = (MultipleInsertModelFieldEditor)model.Fields.Where(f => f.Descriptor == valueSource.Field).FirstOrDefault();
                if (field != null && CategoryAxisField != null)
                {
                    var categories = new List<_Category>();
                    var series = new List<_Series>();
                    var elements = new List<CanvasElement>();

                    foreach (var s in Series)
                    {
                        series.Add(new _Series(s));
                    }

                    // For date axes, a step is derived from every non-null item date; when no step
                    // results, date fields fall back to plain categories and no gaps are filled.
                    ChartUtils.CategoryDateStep? step = null;
                    if (CategoryAxisField is DateModelField)
                    {
                        var dfs = field.InternalItems.Select(i => i.GetField(CategoryAxisField.Name)).OfType<DateModelFieldEditor>();
                        step = ChartUtils.GetDateStep(dfs.Where(v => v.Value.HasValue).Select(v => v.Value.Value));
                    }

                    foreach (var item in field.InternalItems)
                    {
                        // Each item's category-axis editor is kept on the category, so its series
                        // values can be looked up later by that same editor instance.
                        var v = item.GetField(CategoryAxisField.Name);
                        _Category category = null;

                        // A date category needs both a date editor for this item and a derived
                        // step.
                        if (v is IDateModelFieldEditor && step.HasValue)
                        {
                            category = new _DateCategory((IDateModelFieldEditor)v, step.Value);
                        }
                        else
                        {
                            category = new _Category(v);
                        }

                        categories.Add(category);
                    }

                    // Gap filling replaces the whole list: only date categories with a value
                    // survive, with fillers added between them.
                    if (CategoryAxisField is DateModelField && step.HasValue)
                    {
                        categories = _DateCategory.SmoothCategories(categories.OfType<_DateCategory>(), step.Value);
                    }

                    // Builds one point per series per category, which keeps every series' Points
                    // index-aligned with categories.
                    foreach (var category in categories)
                    {
                        decimal valueTotal = 0;

                        foreach (var s in series)
                        {
                            // Unstacked example: bar, line and bar series give the two bars slots
                            // 0 and 1 and a BarCount of 2. The same index is assigned in every
                            // category because the series order never changes.
                            if (s.Entity.Type == CategoryChartSeriesType.Bar)
                            {
                                if (!Stack)
                                {
                                    s.BarIndex = category.BarCount;
                                }
                                category.BarCount++;
                            }

                            // Filler categories have no editor and contribute 0.
                            var valueInc = 0.0m;
                            if (category.Editor != null)
                            {
                                // Locates the item whose category-axis editor is the same instance
                                // as the category's editor, then reads the series' value field
                                // from that item.
                                var catItem = field.InternalItems.First(i => i.GetField(CategoryAxisField.Name) == category.Editor);
                                valueInc = ChartUtils.GetValue(catItem.GetField(s.Entity.ValueAxisField.Name)).Value;
                            }
                            s.Points.Add(new _Point
                            {
                                From = valueTotal,
                                To = valueTotal + valueInc
                            });
                            // Only stacking carries the total forward: stacked values 3 and 4 give
                            // points 0–3 and 3–7, while unstacked both points start at 0.
                            if (Stack)
                            {
                                valueTotal += valueInc;
                            }
                        }
                        // Stacked bars share one slot, so the category's bar count collapses to 1.
                        if (Stack && category.BarCount > 1)
                        {
                            category.BarCount = 1;
                        }
                    }

                    // Categories and every series' points are reversed together, so index i still
                    // pairs a category with its points.
                    if (Orientation == CategoryChartOrientation.Horizontal)
                    {
                        categories.Reverse();
                        series.ForEach(s => s.Points.Reverse());
                    }

                    // Check value min & max
                    var hoffset = 20;
                    // hoffset and voffset start as 20-unit margins, grow to fit labels and
                    // legends, and are removed on both sides of the plot.
                    var voffset = 20;
                    double width = availableWidth;
                    double height = Height;

                    // Starting from decimal.MaxValue and decimal.MinValue lets the first band or
                    // point always set both bounds. If there is no band and no
                    // point, they stay at these extremes until the clamps and overrides below.
                    var valueMin = decimal.MaxValue;
                    var valueMax = decimal.MinValue;
                    foreach (var p in ValuePlotBands)
                    {
                        valueMin = Math.Min(valueMin, (decimal)p.From);
                        valueMax = Math.Max(valueMax, (decimal)p.To);
                    }
                    foreach (var s in series)
                    {
                        foreach (var p in s.Points)
                        {
                            // When To is negative, To is taken as the low end and From as the high
                            // end of the point.
                            if (p.To >= 0)
                            {
                                valueMin = Math.Min(valueMin, p.From);
                                valueMax = Math.Max(valueMax, p.To);
                            }
                            else
                            {
                                valueMin = Math.Min(valueMin, p.To);
                                valueMax = Math.Max(valueMax, p.From);
                            }
                        }
                    }
                    if (YMinValue.HasValue) valueMin = (decimal)YMinValue.Value;
                    if (YMaxValue.HasValue) valueMax = (decimal)YMaxValue.Value;
                    // The range is widened to include zero so the zero axis lies inside the plot;
                    // because this runs after the overrides, a YMinValue above zero is replaced by
                    // 0.
                    if (valueMin > 0)
                    {
                        valueMin = 0;
                    }
                    if (valueMax < 0)
                    {
                        valueMax = 0;
                    }
                    // The range is snapped outward to multiples of the increment from
                    // ChartUtils.GetIncrement; if it returned 10 for values 3 to 47, the axis
                    // would run 0 to 50. valueSize is then recomputed from the snapped bounds.
                    var valueSize = (double)(valueMax - valueMin);
                    var valueStep = ChartUtils.GetIncrement(valueSize);
                    valueMin = Math.Floor(valueMin / valueStep) * valueStep;
                    valueMax = Math.Ceiling(valueMax / valueStep) * valueStep;
                    valueSize = (double)(valueMax - valueMin);

                    // Horizontal charts put value labels in a row above the plot and category
                    // labels on the left, so the label row adds to voffset and the widest category
                    // label adds to hoffset.
                    if (Orientation == CategoryChartOrientation.Horizontal)
                    {
                        if (ShowYLabels)
                        {
                            voffset += 10;
                        }
                        if (ShowXLabels)
                        {
                            var categoryWidth = 0;
                            for (var idx = 0; idx < categories.Count; idx++)
                            {
                                var category = categories[idx];
                                if (!string.IsNullOrEmpty(category.Label))
                                {
                                    var text = new Text(category.Label, printingContext.NormalFont, false, Theme.TextSize, Theme.TextColor, TextAlignment.Left, false);
                                    categoryWidth = (int)Math.Max(categoryWidth, text.GetWidth());
                                }
                            }
                            hoffset += categoryWidth;
                        }
                    }
                    else
                    {
                        // Vertical charts put category labels in a row and value labels on the
                        // left; the widest value label widens hoffset.
                        if (ShowXLabels)
                        {
                            voffset += 10;
                        }
                        if (ShowYLabels)
                        {
                            var valueHeight = 0;
                            // Stepping from the truncated valueMin by valueStep visits the same
                            // values that the tick loops below draw.
                            for (var idx = (int)valueMin; idx <= valueMax; idx += valueStep)
                            {
                                var text = new Text(idx.ToString(), printingContext.NormalFont, false, Theme.TextSize, Theme.TextColor, TextAlignment.Left, false);
                                valueHeight = (int)Math.Max(valueHeight, text.GetWidth());
                            }
                            hoffset += valueHeight;
                        }
                    }

                    var legends = new Dictionary<int, List<_Legend>>();
                    // Legends wrap into rows: once the running width passes the canvas width, the
                    // row index advances, the running total restarts at zero and the current
                    // legend begins the new row. Each row adds 10 to voffset.
                    if (ShowLegend)
                    {
                        var l = 0;
                        double totalWidth = 0;
                        foreach (var s in series)
                        {
                            var legend = new _Legend(s.Entity.Name.French, s.Entity.Color.HasValue ? s.Entity.Color.Value : new Color(1, 0, 0, 0), printingContext.NormalFont);
                            totalWidth += legend.TotalWidth;
                            if (totalWidth > width)
                            {
                                l++;
                                totalWidth = 0;
                            }
                            if (!legends.ContainsKey(l)) legends[l] = new List<_Legend>();
                            legends[l].Add(legend);
                        }

                        voffset += legends.Count * 10;
                        // Legends are laid out so the last row sits 10 units above the bottom edge,
                        // with earlier rows above it.
                        _Legend.DrawLegendsIn(legends, elements, 0, height - legends.Count * 10);
                    }

                    // Margins come off both sides, so the plot is centred on the canvas.
                    var chartWidth = width - hoffset * 2;
                    var chartHeight = height - voffset * 2;

                    // ratio is drawing units per value unit, and origin is the position of zero
                    // along the value axis, measured from the plot's start. Example: valueMin -10,
                    // valueMax 40 and chartHeight 100 give a ratio of 2 and an origin.Y of 20;
                    // valueMin is never above zero at this point.
                    var ratio = Orientation == CategoryChartOrientation.Vertical ? chartHeight / valueSize : chartWidth / valueSize;
                    // Categories share the other plot dimension evenly.
                    var categorySize = Orientation == CategoryChartOrientation.Vertical ? chartWidth / categories.Count : chartHeight / categories.Count;
                    var origin = Orientation == CategoryChartOrientation.Vertical ? new Point(0, (double)Math.Abs(valueMin) * ratio) : new Point((double)Math.Abs(valueMin) * ratio, 0);

                    for (var c = 0; c < categories.Count; c++)
                    {
                        var category = categories[c];
                        // Each category keeps 5 units of padding at both ends of its slot, and its
                        // bars split the inner part. Example: categorySize 60 and BarCount 2 give
                        // category 1 a span of 65 to 115, with 25-wide bars starting at 65 and 90.
                        // With no bar series, BarCount is 0 and the loop adds nothing.
                        category.From = categorySize * c + 5;
                        category.To = category.From + categorySize - 10;
                        category.Bars = new List<_Bar>();
                        var barSize = (categorySize - 10) / category.BarCount;
                        for (var j = 0; j < category.BarCount; j++)
                        {
                            category.Bars.Add(new _Bar
                            {
                                From = category.From + barSize * j,
                                Size = barSize
                            });
                        }
                    }

                    // Colors use channels from 0 to 1: dark grey for axes and ticks, light grey
                    // for grid lines.
                    var axisColor = new Forms.Printing.Color(0.3, 0.3, 0.3);
                    var valueColor = new Forms.Printing.Color(0.7, 0.7, 0.7);

                    foreach (var p in ValuePlotBands)
                    {
                        var color = p.Color;
                        var percent = color.A;
                        // Blends the band color with white by its alpha so it prints opaque, as
                        // channel·A + (1 − A); red at alpha 0.25 becomes 1, 0.75, 0.75.
                        var bgColor = new Forms.Printing.Color((color.R * percent + (1 - percent)), (color.G * percent + (1 - percent)), (color.B * percent + (1 - percent)));
                        // A band covers the whole plot across the category axis and spans From to
                        // To along the value axis.
                        if (Orientation == CategoryChartOrientation.Horizontal)
                        {
                            elements.Add(new CanvasElement(hoffset + (origin.X + (p.From * ratio)), voffset, new Square(Math.Abs((p.To * ratio) - (p.From * ratio)), chartHeight, bgColor)));
                        }
                        else
                        {
                            elements.Add(new CanvasElement(hoffset, voffset + (origin.Y + (p.From * ratio)), new Square(chartWidth, Math.Abs((p.To * ratio) - (p.From * ratio)), bgColor)));
                        }
                    }

                    // Axis lines pass through origin: the value axis sits at the plot edge where
                    // origin is 0, and the category axis crosses at the zero value.
                    elements.Add(new CanvasElement(hoffset, voffset, new Line(axisColor, 0.5, new Point(origin.X, 0), new Point(origin.X, chartHeight))));
                    elements.Add(new CanvasElement(hoffset, voffset, new Line(axisColor, 0.5, new Point(0, origin.Y), new Point(chartWidth, origin.Y))));
                    if (Orientation == CategoryChartOrientation.Horizontal)
                    {
                        // Value steps run from the snapped valueMin to valueMax; labels appear at
                        // every step, but grid lines and ticks skip zero, where the axis line
                        // already lies.
                        for (var i = (int)valueMin; i <= valueMax; i += valueStep)
                        {
                            if (ShowYLabels)
                            {
                                var text = new Text(i.ToString(), printingContext.NormalFont, false, Theme.TextSize, Theme.TextColor, TextAlignment.Left, false);
                                // Each value label is centred on its step, 18 units above
                                // origin.Y.
                                elements.Add(new CanvasElement(hoffset + origin.X + (i * ratio) - (text.GetWidth() / 2), voffset + (origin.Y - 18), text));
                            }
                            if (i == 0) continue;
                            if (ShowYLines)
                            {
                                elements.Add(new CanvasElement(hoffset, voffset, new Line(valueColor, 0.5, new Point(origin.X + (i * ratio), 0), new Point(origin.X + (i * ratio), chartHeight))));
                            }
                            if (ShowYTicks)
                            {
                                elements.Add(new CanvasElement(hoffset, voffset, new Line(axisColor, 0.5, new Point(origin.X + (i * ratio), origin.Y - 4), new Point(origin.X + (i * ratio), origin.Y))));
                            }
                        }

                        for (var i = 0; i < categories.Count; i++)
                        {
                            var category = categories[i];
                            if (ShowXLabels)
                            {
                                if (!string.IsNullOrEmpty(category.Label))
                                {
                                    var text = new Text(category.Label, printingContext.NormalFont, false, Theme.TextSize, Theme.TextColor, TextAlignment.Left, false);
                                    // Category labels end 10 units left of the axis and start at
                                    // the category's From.
                                    elements.Add(new CanvasElement(hoffset + origin.X - 10 - text.GetWidth(), voffset + origin.Y + category.From, text));
                                }
                            }
                            if (ShowXLines)
                            {
                                // Grid lines and ticks mark the boundary after each category slot.
                                elements.Add(new CanvasElement(hoffset, voffset, new Line(valueColor, 0.5, new Point(0, origin.Y + (categorySize * (i + 1))), new Point(chartWidth, origin.Y + (categorySize * (i + 1))))));
                            }
                            if (ShowXTicks)
                            {
                                elements.Add(new CanvasElement(hoffset, voffset, new Line(axisColor, 0.5, new Point(origin.X - 4, origin.Y + (categorySize * (i + 1))), new Point(origin.X, origin.Y + (categorySize * (i + 1))))));
                            }
                        }
                    }
                    else
                    {
                        for (var i = (int)valueMin; i <= valueMax; i += valueStep)
                        {
                            if (ShowYLabels)
                            {
                                // Label width is estimated at 6 units per character so that the
                                // label ends 10 units left of the axis; the 5-unit lift centres it
                                // on its step.
                                elements.Add(new CanvasElement(hoffset + origin.X - 10 - (i.ToString().Length * 6), voffset + origin.Y + (i * ratio) - 5, new Text(i.ToString(), printingContext.NormalFont, false, Theme.TextSize, Theme.TextColor, TextAlignment.Left, false)));
                            }
                            if (i == 0) continue;
                            if (ShowYLines)
                            {
                                elements.Add(new CanvasElement(hoffset, voffset, new Line(valueColor, 0.5, new Point(0, origin.Y + (i * ratio)), new Point(chartWidth, origin.Y + (i * ratio)))));
                            }
                            if (ShowYTicks)
                            {
                                elements.Add(new CanvasElement(hoffset, voffset, new Line(axisColor, 0.5, new Point(origin.X - 4, origin.Y + (i * ratio)), new Point(origin.X, origin.Y + (i * ratio)))));
                            }
                        }

                        for (var i = 0; i < categories.Count; i++)
                        {
                            var category = categories[i];
                            if (ShowXLabels)
                            {
                                if (!string.IsNullOrEmpty(category.Label))
                                {
                                    var text = new Text(category.Label, printingContext.NormalFont, false, Theme.TextSize, Theme.TextColor, TextAlignment.Left, false);

                                    // Centred on the category's middle, 18 units above origin.Y.
                                    elements.Add(new CanvasElement(hoffset + origin.X + (category.From + category.To) / 2 - text.GetWidth() / 2, voffset + (origin.Y - 18), text));
                                }
                            }
                            if (ShowXLines)
                            {
                                elements.Add(new CanvasElement(hoffset, voffset, new Line(valueColor, 0.5, new Point(origin.X + (categorySize * (i + 1)), 0), new Point(origin.X + (categorySize * (i + 1)), chartHeight))));
                            }
                            if (ShowXTicks)
                            {
                                elements.Add(new CanvasElement(hoffset, voffset, new Line(axisColor, 0.5, new Point(origin.X + (categorySize * (i + 1)), origin.Y - 4), new Point(origin.X + (categorySize * (i + 1)), origin.Y))));
                            }
                        }
                    }

                    foreach (var s in series)
                    {
                        var color = s.Entity.Color.HasValue ? s.Entity.Color.Value : new Color(1, 0, 0, 0);

                        // A line series joins one point per category at the top of its value, To.
                        if (s.Entity.Type == CategoryChartSeriesType.Line)
                        {
                            var points = new List<Point>();
                            for (var i = 0; i < categories.Count; i++)
                            {
                                if (Orientation == CategoryChartOrientation.Horizontal)
                                {
                                    var category = categories[i];
                                    var valuePosition = origin.X + (double)s.Points[i].To * ratio;
                                    // The category-axis position is the slot start plus half the
                                    // inner width plus 6; with a 60-unit slot, category i sits at
                                    // 60·i + 31.
                                    points.Add(new Point(valuePosition, (chartHeight / categories.Count) * i + (category.To - category.From) / 2 + 6));
                                }
                                else
                                {
                                    var category = categories[i];
                                    var valuePosition = origin.Y + (double)s.Points[i].To * ratio;
                                    points.Add(new Point(chartWidth / categories.Count * i + (category.To - category.From) / 2 + 6, valuePosition));
                                }
                            }
                            elements.Add(new CanvasElement(hoffset, voffset, new Line(new Forms.Printing.Color(color.R, color.G, color.B), 2, points.ToArray())));
                        }
                        else if (s.Entity.Type == CategoryChartSeriesType.Area)
                        {
                            // An area series fills the band between From and To, as one polygon
                            // running along the To points and back along the From points in
                            // reverse.
                            var pointsTo = new List<Point>();
                            var pointsFrom = new List<Point>();
                            for (var i = 0; i < categories.Count; i++)
                            {
                                if (Orientation == CategoryChartOrientation.Horizontal)
                                {
                                    var category = categories[i];
                                    var valuePositionTo = origin.X + (double)s.Points[i].To * ratio;
                                    var valuePositionFrom = origin.X + (double)s.Points[i].From * ratio;
                                    pointsTo.Add(new Point(valuePositionTo, (chartHeight / categories.Count) * i + (category.To - category.From) / 2 + 6));
                                    pointsFrom.Add(new Point(valuePositionFrom, (chartHeight / categories.Count) * i + (category.To - category.From) / 2 + 6));
                                }
                                else
                                {
                                    var category = categories[i];
                                    var valuePositionTo = origin.Y + (double)s.Points[i].To * ratio;
                                    var valuePositionFrom = origin.Y + (double)s.Points[i].From * ratio;
                                    pointsTo.Add(new Point(chartWidth / categories.Count * i + (category.To - category.From) / 2 + 6, valuePositionTo));
                                    pointsFrom.Add(new Point(chartWidth / categories.Count * i + (category.To - category.From) / 2 + 6, valuePositionFrom));
                                }
                            }

                            var allpoints = pointsTo.Concat(Enumerable.Reverse(pointsFrom));
                            // With no categories there are no points, so no shape is added.
                            if (allpoints.Count() > 0)
                            {
                                var drawing = new Drawing(new Shape(chartWidth, chartHeight, new Path(null, new Forms.Printing.Color(color.R, color.G, color.B), allpoints.First(), allpoints.Skip(1).Select(p => new LineTo(p)).ToArray())), chartWidth);
                                elements.Add(new CanvasElement(hoffset, voffset, drawing));
                            }
                        }
                        else if (s.Entity.Type == CategoryChartSeriesType.Bar)
                        {
                            // Each bar spans From to To on the value axis within its BarIndex
                            // slot, inset 3 units on each side.
                            for (var i = 0; i < categories.Count; i++)
                            {
                                if (Orientation == CategoryChartOrientation.Horizontal)
                                {
                                    var category = categories[i];
                                    elements.Add(new CanvasElement(hoffset + origin.X + (double)s.Points[i].From * ratio, voffset + category.Bars[s.BarIndex].From + 3, new Square((double)s.Points[i].To * ratio - (double)s.Points[i].From * ratio, category.Bars[s.BarIndex].Size - 6, new Forms.Printing.Color(color.R, color.G, color.B))));
                                }
                                else
                                {
                                    var category = categories[i];
                                    elements.Add(new CanvasElement(hoffset + category.Bars[s.BarIndex].From + 3, voffset + origin.Y + (double)s.Points[i].From * ratio, new Square(category.Bars[s.BarIndex].Size - 6, (double)s.Points[i].To * ratio - (double)s.Points[i].From * ratio, new Forms.Printing.Color(color.R, color.G, color.B))));
                                }
                            }
                        }
                    }

                    return new Canvas(width, height, elements.ToArray());
                }
            }

            return null;
        }

        #region SINGLE VALUE SOURCE ELEMENT

        internal CategoryChartElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
        {
        }

        /// <summary>
        /// Sets this chart as parent of every series and plot band; both arrays must be non-null,
        /// and ReadData defaults them to empty arrays.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            foreach (var value in this.m_Series) value.SetParent(this);
            foreach (var value in this.m_ValuePlotBands) value.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Reads each setting with its default when absent: Height 150, vertical, unstacked, no
            // value overrides, every show flag on, and empty series and band arrays. The base
            // class reads its own data last.
            this.m_Height = ReadInt(this, entities, element, "Height", 150);
            this.m_CategoryAxisField = ReadEntity<ModelField>(this, entities, element, "CategoryAxisField", null);
            this.m_Series = ReadEntities(this, entities, element, "Series", new CategoryChartSeriesElement[] { });
            this.m_Orientation = ReadEnum(this, entities, element, "Orientation", CategoryChartOrientation.Vertical);
            this.m_Stack = ReadBool(this, entities, element, "Stack", false);
            this.m_ValuePlotBands = ReadEntities(this, entities, element, "ValuePlotBands", new CategoryChartPlotBandElement[] { });
            this.m_YMinValue = ReadNullableDouble(this, entities, element, "YMinValue", null);
            this.m_YMaxValue = ReadNullableDouble(this, entities, element, "YMaxValue", null);
            this.m_ShowXLabels = ReadBool(this, entities, element, "ShowXLabels", true);
            this.m_ShowXTicks = ReadBool(this, entities, element, "ShowXTicks", true);
            this.m_ShowXLines = ReadBool(this, entities, element, "ShowXLines", true);
            this.m_ShowYLabels = ReadBool(this, entities, element, "ShowYLabels", true);
            this.m_ShowYTicks = ReadBool(this, entities, element, "ShowYTicks", true);
            this.m_ShowYLines = ReadBool(this, entities, element, "ShowYLines", true);
            this.m_ShowLegend = ReadBool(this, entities, element, "ShowLegend", true);
            base.ReadData(entities, element);
        }

        public int Height
        {
            get
            {
                return this.m_Height;
            }
            set
            {
                this.m_Height = value;
            }
        }

        public ModelField CategoryAxisField
        {
            get
            {
                return this.m_CategoryAxisField;
            }
            set
            {
                this.m_CategoryAxisField = value;
            }
        }

        public CategoryChartSeriesElement[] Series
        {
            get
            {
                return this.m_Series;
            }
            set
            {
                this.m_Series = value;
            }
        }

        public CategoryChartOrientation Orientation
        {
            get
            {
                return this.m_Orientation;
            }
            set
            {
                this.m_Orientation = value;
            }
        }

        public bool Stack
        {
            get
            {
                return this.m_Stack;
            }
            set
            {
                this.m_Stack = value;
            }
        }

        public CategoryChartPlotBandElement[] ValuePlotBands
        {
            get
            {
                return this.m_ValuePlotBands;
            }
            set
            {
                this.m_ValuePlotBands = value;
            }
        }

        public double? YMinValue
        {
            get
            {
                return this.m_YMinValue;
            }
            set
            {
                this.m_YMinValue = value;
            }
        }

        public double? YMaxValue
        {
            get
            {
                return this.m_YMaxValue;
            }
            set
            {
                this.m_YMaxValue = value;
            }
        }

        public bool ShowXLabels
        {
            get
            {
                return this.m_ShowXLabels;
            }
            set
            {
                this.m_ShowXLabels = value;
            }
        }

        public bool ShowXTicks
        {
            get
            {
                return this.m_ShowXTicks;
            }
            set
            {
                this.m_ShowXTicks = value;
            }
        }

        public bool ShowXLines
        {
            get
            {
                return this.m_ShowXLines;
            }
            set
            {
                this.m_ShowXLines = value;
            }
        }

        public bool ShowYLabels
        {
            get
            {
                return this.m_ShowYLabels;
            }
            set
            {
                this.m_ShowYLabels = value;
            }
        }

        public bool ShowYTicks
        {
            get
            {
                return this.m_ShowYTicks;
            }
            set
            {
                this.m_ShowYTicks = value;
            }
        }

        public bool ShowYLines
        {
            get
            {
                return this.m_ShowYLines;
            }
            set
            {
                this.m_ShowYLines = value;
            }
        }

        public bool ShowLegend
        {
            get
            {
                return this.m_ShowLegend;
            }
            set
            {
                this.m_ShowLegend = value;
            }
        }

        /// <summary>
        /// Fixed suggested width of 400.
        /// </summary>
        public override int? DefaultWidth
        {
            get
            {
                return 400;
            }
        }

        /// <summary>
        /// Each Accept overload dispatches to the visitor or switch member for this concrete type.
        /// </summary>
        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IValueSourceElementVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override void Accept(IElementVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IValueSourceElementSwitch<T> s)
        {
            return s.Get(this);
        }

        public override T Accept<T>(IElementSwitch<T> s)
        {
            return s.Get(this);
        }

        #endregion
    }
}
