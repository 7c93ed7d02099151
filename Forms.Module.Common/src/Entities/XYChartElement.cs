/*
 * Describes a scatter or line chart whose X/Y points come from the rows of repeating model fields,
 * and renders it in two ways. GenerateHtmlContent writes one fm-xy-chart element whose attributes,
 * series children and plot-band children carry the settings for drawing on the client, with limit
 * expressions passed on as text. InternalGeneratePdf instead reads row values from the model
 * editor, merges them with bands and limits into axis ranges, rounds those ranges to ticks, sizes
 * the margins from labels and lays everything out as canvas elements. ReadData fills the fields
 * from XML, and SetParent then attaches the child entities, so it depends on ReadData having run.
 * The nested _Series and _Point types carry points from the gathering step to the drawing step.
 */
using Forms.Printing;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Forms.Module.Common.Model;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Chart settings shared by both renderings. A fixed limit always takes precedence over the
    /// matching limit expression.
    /// </summary>
    public sealed class XYChartElement : ContainableElement
    {
        int m_Height;
        XYChartSeriesElement[] m_Series;
        XYChartPlotBandElement[] m_PlotBands;
        double? m_XMinValue;
        double? m_XMaxValue;
        double? m_YMinValue;
        double? m_YMaxValue;
        /// <summary>
        /// Limit expressions are written as text for HTML and evaluated against the model for PDF.
        /// SetParent attaches each one that is not null.
        /// </summary>
        Expression m_XMinValueExpression;
        Expression m_XMaxValueExpression;
        Expression m_YMinValueExpression;
        Expression m_YMaxValueExpression;
        bool m_ShowXLabels;
        bool m_ShowXTicks;
        bool m_ShowXLines;
        bool m_ShowYLabels;
        bool m_ShowYTicks;
        bool m_ShowYLines;
        bool m_ShowLegend;

        public override int GetHeight()
        {
            return 0;
        }

        /// <summary>
        /// Maps the series type to the client chart type name. Any type other than Line or Points
        /// yields an empty string, which is still written as fm-type.
        /// </summary>
        private string GetSeriesType(XYChartSeriesElement series)
        {
            switch (series.Type)
            {
                case XYChartSeriesType.Line: return "scatterLine";
                case XYChartSeriesType.Points: return "scatter";
            }
            return string.Empty;
        }

        /// <summary>
        /// Maps the marker to its client name in the same way. An unlisted marker gives an empty
        /// fm-marker value.
        /// </summary>
        private string GetSeriesMarker(XYChartSeriesElement series)
        {
            switch (series.Marker)
            {
                case XYChartMarker.Circle: return "circle";
                case XYChartMarker.Square: return "square";
                case XYChartMarker.Triangle: return "triangle";
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes the chart as one custom element. The width comes from availableWidth, not from
        /// DefaultWidth. The context, view and device flags do not change what is written.
        /// </summary>
        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            writer.WriteStartElement("fm-xy-chart");
            writer.WriteAttributeString("fm-width", availableWidth.ToString());
            writer.WriteAttributeString("fm-height", Height.ToString());
            // bool.ToString gives True or False, which is lowered to true or false for the
            // attribute values.
            writer.WriteAttributeString("fm-show-x-labels", ShowXLabels.ToString().ToLower());
            writer.WriteAttributeString("fm-show-y-labels", ShowYLabels.ToString().ToLower());
            writer.WriteAttributeString("fm-show-x-ticks", ShowXTicks.ToString().ToLower());
            writer.WriteAttributeString("fm-show-y-ticks", ShowYTicks.ToString().ToLower());
            writer.WriteAttributeString("fm-show-x-lines", ShowXLines.ToString().ToLower());
            writer.WriteAttributeString("fm-show-y-lines", ShowYLines.ToString().ToLower());
            writer.WriteAttributeString("fm-show-legend", ShowLegend.ToString().ToLower());
            // Each of the four limits follows the same order. A fixed value is written with
            // invariant formatting; otherwise the expression is written for the client to
            // evaluate; otherwise no attribute is written and the range stays automatic.
            if (XMinValue.HasValue)
            {
                writer.WriteAttributeString("fm-x-min", XMinValue.Value.ToString(CultureInfo.InvariantCulture));
            }
            else if (XMinValueExpression != null)
            {
                writer.WriteAttributeString("fm-x-min-exp", XMinValueExpression.GetAngularExpression());
            }
            if (XMaxValue.HasValue)
            {
                writer.WriteAttributeString("fm-x-max", XMaxValue.Value.ToString(CultureInfo.InvariantCulture));
            }
            else if (XMaxValueExpression != null)
            {
                writer.WriteAttributeString("fm-x-max-exp", XMaxValueExpression.GetAngularExpression());
            }
            if (YMinValue.HasValue)
            {
                writer.WriteAttributeString("fm-y-min", YMinValue.Value.ToString(CultureInfo.InvariantCulture));
            }
            else if (YMinValueExpression != null)
            {
                writer.WriteAttributeString("fm-y-min-exp", YMinValueExpression.GetAngularExpression());
            }
            if (YMaxValue.HasValue)
            {
                writer.WriteAttributeString("fm-y-max", YMaxValue.Value.ToString(CultureInfo.InvariantCulture));
            }
            else if (YMaxValueExpression != null)
            {
                writer.WriteAttributeString("fm-y-max-exp", YMaxValueExpression.GetAngularExpression());
            }

            // Only series bound to a repeating model field with both axis fields set produce an
            // element; others are skipped with no output. The client reads the rows from
            // data.model.<field>.items.
            foreach (var series in Series)
            {
                var modelValue = series.Value as ModelValueSource;
                if (modelValue != null)
                {
                    var multipleInsert = modelValue.Field as MultipleInsertModelField;
                    if (multipleInsert != null)
                    {
                        if (series.XAxisField != null && series.YAxisField != null)
                        {
                            writer.WriteStartElement("fm-xy-chart-series");
                            // The series label is the French text of its name.
                            writer.WriteAttributeString("fm-name", series.Name.French);
                            writer.WriteAttributeString("fm-model", $"data.model.{multipleInsert.FilteredName}.items");
                            writer.WriteAttributeString("fm-xfield", series.XAxisField.FilteredName);
                            writer.WriteAttributeString("fm-yfield", series.YAxisField.FilteredName);
                            if (series.TooltipField != null)
                            {
                                writer.WriteAttributeString("fm-tooltipfield", series.TooltipField.FilteredName);
                            }
                            writer.WriteAttributeString("fm-type", GetSeriesType(series));
                            writer.WriteAttributeString("fm-marker", GetSeriesMarker(series));
                            if (series.Color.HasValue)
                            {
                                // The alpha channel is written on its own as fm-opacity, next to
                                // the RGB string.
                                writer.WriteAttributeString("fm-color", series.Color.Value.ToRGBString());
                                writer.WriteAttributeString("fm-opacity", series.Color.Value.A.ToString(CultureInfo.InvariantCulture));
                            }
                            // The date-axis flags are decided per series, from the concrete
                            // DateModelField type of each axis field.
                            if (series.XAxisField is DateModelField)
                            {
                                writer.WriteAttributeString("fm-date-x-axis", "true");
                            }
                            if (series.YAxisField is DateModelField)
                            {
                                writer.WriteAttributeString("fm-date-y-axis", "true");
                            }
                            // Writing an empty string gives the element content, so
                            // WriteEndElement emits a separate closing tag instead of a
                            // self-closing one.
                            writer.WriteString(string.Empty);
                            writer.WriteEndElement();
                        }
                    }
                }
            }

            foreach (var plotBand in PlotBands)
            {
                writer.WriteStartElement("fm-xy-chart-plot-band");
                // Any axis value other than X is written as y.
                writer.WriteAttributeString("fm-axis", plotBand.Axis == XYChartPlotBandAxis.X ? "x" : "y");
                writer.WriteAttributeString("fm-from", plotBand.From.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("fm-to", plotBand.To.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("fm-color", plotBand.Color.ToRGBString());
                writer.WriteAttributeString("fm-opacity", plotBand.Color.A.ToString(CultureInfo.InvariantCulture));
                writer.WriteString(string.Empty);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Gathers points, derives and rounds the ranges, sizes the margins, then adds bands, axes,
        /// grid lines, ticks, labels, series lines and markers, in that order, to one fixed-size
        /// canvas.
        /// </summary>
        protected override Forms.Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, ModelEditorBase model, int availableWidth)
        {
            // Each margin starts at 20 and only grows later. The same margin is taken off both
            // sides of the plot area.
            int marginLeft = 20;
            int marginTop = 20;
            var width = (double)availableWidth;
            var height = (double)Height;
            var elements = new List<CanvasElement>();
            var series = new List<_Series>();

            // These sentinel extremes mean nothing has widened the range yet. They are checked
            // again once bands, points and limits have all been merged.
            decimal minX = decimal.MaxValue;
            decimal minY = decimal.MaxValue;
            decimal maxX = decimal.MinValue;
            decimal maxY = decimal.MinValue;

            // Bands are folded into the range first, so a band outside the data still fits on the
            // chart.
            foreach (var plotBand in PlotBands)
            {
                // Bands on the X axis widen the X range, and bands on the Y axis widen the Y
                // range, as each is drawn along its own axis.
                if (plotBand.Axis == XYChartPlotBandAxis.Y)
                {
                    minY = Math.Min(minY, (decimal)plotBand.From);
                    maxY = Math.Max(maxY, (decimal)plotBand.To);
                }
                else
                {
                    minX = Math.Min(minX, (decimal)plotBand.From);
                    maxX = Math.Max(maxX, (decimal)plotBand.To);
                }
            }

            // All returns true for an empty Series, so with no series both axes count as dates.
            // GetStartDate then finds no value, and the start stays 0.
            var isDate = Series.All(s => s.XAxisField is IDateModelField);
            var isYDate = Series.All(s => s.YAxisField is IDateModelField);
            // Date values are rebased so that the earliest date of all the series becomes 0. For
            // example, dates at 100, 103 and 107 plot as 0, 3 and 7. Labels add startDate back on.
            // With no date at all, no point is plotted and startDate stays 0.
            var startDate = (isDate ? GetStartDate(model, x => x.XAxisField) : null) ?? 0M;
            var startYDate = (isYDate ? GetStartDate(model, x => x.YAxisField) : null) ?? 0M;

            foreach (var s in Series)
            {
                var chartSeries = new _Series();
                chartSeries.Entity = s;
                // ok stays false unless every row of a bound, non-empty repeating field yields
                // both values. Only then does the series count toward the range and get drawn.
                var ok = false;

                // Try to populate 
                var modelValue = s.Value as ModelValueSource;
                if (modelValue != null)
                {
                    var multipleInsert = modelValue.Field as MultipleInsertModelField;
                    // A series without an X or a Y field is left out, as in the HTML.
                    if (multipleInsert != null && s.XAxisField != null && s.YAxisField != null)
                    {
                        // First throws when no editor has this descriptor. An editor of another
                        // type becomes null through the as cast, and the series is skipped.
                        var multipleInsertEditor = model.Fields.Where(f => f.Descriptor == multipleInsert).First() as MultipleInsertModelFieldEditor;
                        if (multipleInsertEditor != null)
                        {
                            // A repeating field with no rows leaves ok false, so an empty series
                            // is dropped.
                            if (multipleInsertEditor.InternalItems.Any())
                            {
                                ok = true;
                                foreach (var i in multipleInsertEditor.InternalItems)
                                {
                                    var xField = i.GetField(s.XAxisField.Name);
                                    var yField = i.GetField(s.YAxisField.Name);
                                    // Both values are read as nullable decimals; a missing value
                                    // has no HasValue.
                                    var xValue = ChartUtils.GetValue(xField);
                                    var yValue = ChartUtils.GetValue(yField);
                                    if (xValue.HasValue && yValue.HasValue)
                                    {
                                        chartSeries.Points.Add(new _Point
                                        {
                                            X = isDate ? xValue.Value - startDate : xValue.Value,
                                            XField = xField,
                                            Y = isYDate ? yValue.Value - startYDate : yValue.Value
                                        });
                                    }
                                    else
                                    {
                                        // One row missing a value drops the whole series,
                                        // including points already collected from earlier rows.
                                        ok = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                if (ok)
                {
                    foreach (var point in chartSeries.Points)
                    {
                        // A series with one point would have zero width on X, so the range is
                        // padded by one unit on each side. For dates the padding is one day on
                        // each side of the date itself, rebased as the points are.
                        if (chartSeries.Points.Count > 1)
                        {
                            minX = Math.Min(minX, point.X);
                            maxX = Math.Max(maxX, point.X);
                        }
                        else
                        {
                            if (isDate && point.XField is DateModelFieldEditor dateField)
                            {
                                if (dateField.Value.HasValue)
                                {
                                    minX = Math.Min(minX, Convention.FromDateTime(dateField.Value.Value.AddDays(-1)) - startDate);
                                    maxX = Math.Max(maxX, Convention.FromDateTime(dateField.Value.Value.AddDays(1)) - startDate);
                                }
                            }
                            else
                            {
                                minX = Math.Min(minX, point.X - 1);
                                maxX = Math.Max(maxX, point.X + 1);
                            }
                        }
                        // Y always takes the point value itself. Unlike X, it gets no padding,
                        // even for a single point.
                        minY = Math.Min(minY, point.Y);
                        maxY = Math.Max(maxY, point.Y);
                    }
                    // Only complete series reach the drawing loop.
                    series.Add(chartSeries);
                }
            }

            // Explicit limits replace the computed range. A fixed value wins over an expression.
            // Expressions are evaluated against the current model.
            // Their integer or real values are both converted to decimal.
            if (XMinValue.HasValue) minX = (decimal)XMinValue.Value; else if (XMinValueExpression != null) minX = Convert.ToDecimal(XMinValueExpression.Evaluate(editionContext, model), CultureInfo.InvariantCulture);
            if (XMaxValue.HasValue) maxX = (decimal)XMaxValue.Value; else if (XMaxValueExpression != null) maxX = Convert.ToDecimal(XMaxValueExpression.Evaluate(editionContext, model), CultureInfo.InvariantCulture);
            if (YMinValue.HasValue) minY = (decimal)YMinValue.Value; else if (YMinValueExpression != null) minY = Convert.ToDecimal(YMinValueExpression.Evaluate(editionContext, model), CultureInfo.InvariantCulture);
            if (YMaxValue.HasValue) maxY = (decimal)YMaxValue.Value; else if (YMaxValueExpression != null) maxY = Convert.ToDecimal(YMaxValueExpression.Evaluate(editionContext, model), CultureInfo.InvariantCulture);

            // When an axis has no band, no drawable point and no explicit limit, the sentinels are
            // still in place and the range collapses to 0..0.
            if (minX == decimal.MaxValue && maxX == decimal.MinValue)
            {
                minX = 0;
                maxX = 0;
            }
            if (minY == decimal.MaxValue && maxY == decimal.MinValue)
            {
                minY = 0;
                maxY = 0;
            }

            // The Y range is stretched to include 0, so the horizontal axis at 0 lies inside the
            // plot. Y values from 5 to 20 give a range of 0 to 20, and an explicit YMinValue of 5
            // is also pulled to 0. X is not stretched this way.
            if (minY > 0)
            {
                minY = 0;
            }
            if (maxY < 0)
            {
                maxY = 0;
            }

            var totalX = (double)(maxX - minX);
            var totalY = (double)(maxY - minY);

            // The tick step is chosen from the span of each axis. Date axes use a date-specific
            // step.
            var incX = isDate ? ChartUtils.GetDateIncrement(totalX) : ChartUtils.GetIncrement(totalX);
            var incY = isYDate ? ChartUtils.GetDateIncrement(totalY) : ChartUtils.GetIncrement(totalY);

            // Bounds are rounded outward to whole steps. With minX 3, maxX 47 and a step of 10,
            // the axis runs from 0 to 50.
            minX = Math.Floor(minX / incX) * incX;
            maxX = Math.Ceiling(maxX / incX) * incX;

            minY = Math.Floor(minY / incY) * incY;
            maxY = Math.Ceiling(maxY / incY) * incY;

            // The spans are recomputed after rounding, because the scale ratios below must match
            // the rounded bounds.
            totalX = (double)(maxX - minX);
            totalY = (double)(maxY - minY);

            // The date step, derived from the increment, chooses the label format for date axes.
            var dateStepX = isDate ? (ChartUtils.CategoryDateStep?)ChartUtils.GetDateStep(incX) : null;
            var dateStepY = isYDate ? (ChartUtils.CategoryDateStep?)ChartUtils.GetDateStep(incY) : null;

            // When X starts at 0 and X labels are shown, the top margin grows by 10.
            if (minX == 0 && ShowXLabels)
            {
                marginTop += 10;
            }

            // The left margin widens by the widest Y label. Each label text from minY to maxY is
            // measured in steps of incY, including the one at 0 that the drawing loop skips.
            if (minY == 0 && ShowYLabels)
            {
                var width2 = 0;
                for (var i = (int)minY; i <= maxY; i = i + incY)
                {
                    var text = i.ToString();
                    if (isYDate)
                    {
                        text = ChartUtils.GetLabel(Convention.ToDateTime(i), dateStepY.GetValueOrDefault());
                    }
                    var t = new Text(text, printingContext.NormalFont, false, Theme.TextSize, Theme.TextColor);
                    width2 = (int)Math.Max(width2, t.GetWidth());
                }
                marginLeft += width2;
            }

            // The plot area is the canvas minus the margin on both sides of each axis.
            var width3 = width - marginLeft * 2;
            var height2 = height - marginTop * 2;
            // These ratios give points per unit of value on each axis. With width3 at 360 and a
            // rounded span of 10, one unit is 36 points.
            var ratioX = width3 / totalX;
            var ratioY = height2 / totalY;
            // The origin sits where the points put the value 0, -min scaled units from the plot
            // corner (minY is never above 0). With minX = -2 and ratioX = 36, the vertical axis is
            // at x = 72.
            var origin = new Point(
                (double)-minX * ratioX,
                (double)Math.Abs(minY) * ratioY
            );

            // Axis and tick lines use the darker gray, and grid lines use the lighter one.
            var colorAxis = new Forms.Printing.Color(0.3, 0.3, 0.3);
            var colorGrid = new Forms.Printing.Color(0.7, 0.7, 0.7);

            // Plot bands

            foreach (var plotBand in PlotBands)
            {
                // The band color is blended with white by its alpha, giving an opaque equivalent.
                // R 0.2 at alpha 0.5 becomes 0.2 × 0.5 + 0.5 = 0.6.
                var color = plotBand.Color;
                var alpha = color.A;
                var whiteColor = new Forms.Printing.Color(color.R * alpha + (1.0 - alpha), color.G * alpha + (1.0 - alpha), color.B * alpha + (1.0 - alpha));
                // An X band spans the full plot height starting at its From value, and a Y band
                // spans the full width. Origin plus From times ratio equals (From − min) times
                // ratio, the same mapping the points use. Abs keeps the size positive when To is
                // below From.
                if (plotBand.Axis == XYChartPlotBandAxis.X)
                {
                    elements.Add(new CanvasElement(marginLeft + origin.X + plotBand.From * ratioX, marginTop, new Square(Math.Abs(plotBand.To * ratioX - plotBand.From * ratioX), height2, whiteColor)));
                }
                else
                {
                    elements.Add(new CanvasElement(marginLeft, marginTop + origin.Y + plotBand.From * ratioY, new Square(width3, Math.Abs(plotBand.To * ratioY - plotBand.From * ratioY), whiteColor)));
                }
            }

            // Vertical axis

            elements.Add(new CanvasElement(marginLeft, marginTop, new Line(colorAxis, 0.5, new[] { new Point(origin.X, 0), new Point(origin.X, height2) })));

            // Horizontal axis

            elements.Add(new CanvasElement(marginLeft, marginTop, new Line(colorAxis, 0.5, new[] { new Point(0, origin.Y), new Point(width3, origin.Y) })));

            // X labels are drawn at every step, including 0. Grid lines and ticks are skipped at
            // 0, where the vertical axis already runs. Each label is centered on its tick by
            // subtracting half its width, and is offset by 18 from the horizontal axis.
            for (var i = minX; i <= maxX; i = i + incX)
            {
                if (ShowXLabels)
                {
                    var text = i.ToString();
                    if (isDate)
                    {
                        // Date labels add startDate back to undo the rebasing of the points.
                        text = ChartUtils.GetLabel(Convention.ToDateTime(startDate + i), dateStepX.GetValueOrDefault());
                    }
                    var t = new Text(text, printingContext.NormalFont, false, Theme.TextSize, Theme.TextColor);
                    elements.Add(new CanvasElement(marginLeft + origin.X + (double)(i) * ratioX - t.GetWidth() / 2, marginTop + origin.Y - 18, t));
                }

                if (i == 0)
                {
                    continue;
                }
                if (ShowXLines)
                {
                    elements.Add(new CanvasElement(marginLeft, marginTop, new Line(colorGrid, 0.5, new[] { new Point(origin.X + (double)(i) * ratioX, 0), new Point(origin.X + (double)(i) * ratioX, height2) })));
                }
                if (ShowXTicks)
                {
                    elements.Add(new CanvasElement(marginLeft, marginTop, new Line(colorAxis, 0.5, new[] { new Point(origin.X + (double)(i) * ratioX, origin.Y - 4), new Point(origin.X + (double)(i) * ratioX, origin.Y) })));
                }
            }

            // Nothing is drawn at Y 0, where the horizontal axis already runs.
            for (var i = minY; i <= maxY; i = i + incY)
            {
                if (i == 0)
                {
                    continue;
                }

                if (ShowYLabels)
                {
                    var text = i.ToString();
                    if (isYDate)
                    {
                        text = ChartUtils.GetLabel(Convention.ToDateTime(startYDate + i), dateStepY.GetValueOrDefault());
                    }
                    var t = new Text(text, printingContext.NormalFont, false, Theme.TextSize, Theme.TextColor);
                    // Y labels end 10 units before the vertical axis and are shifted by 5 to sit
                    // level with their grid line.
                    elements.Add(new CanvasElement(marginLeft + origin.X - 10 - t.GetWidth(), marginTop + origin.Y + (double)(i) * ratioY - 5, t));
                }

                if (ShowYLines)
                {
                    elements.Add(new CanvasElement(marginLeft, marginTop, new Line(colorGrid, 0.5, new[] { new Point(0, origin.Y + (double)(i) * ratioY), new Point(width3, origin.Y + (double)(i) * ratioY) })));
                }
                if (ShowYTicks)
                {
                    elements.Add(new CanvasElement(marginLeft, marginTop, new Line(colorAxis, 0.5, new[] { new Point(origin.X - 4, origin.Y + (double)(i) * ratioY), new Point(origin.X, origin.Y + (double)(i) * ratioY) })));
                }
            }

            foreach (var s in series)
            {
                // A series without a color falls back to a fixed default. In either case the alpha
                // is dropped when the print color is built.
                var color = s.Entity.Color != null ? s.Entity.Color.Value : new Color(1.0, 0.0, 0.0, 0.0);

                if (s.Entity.Type == XYChartSeriesType.Line)
                {
                    // Points outside the rounded range are dropped rather than clipped, and the
                    // rest are joined in row order with a width of 2. (p − min) × ratio gives the
                    // same position as origin plus value × ratio.
                    elements.Add(new CanvasElement(marginLeft, marginTop, new Line(new Forms.Printing.Color(color.R, color.G, color.B), 2, s.Points.Where(p => p.X >= minX && p.X <= maxX && p.Y >= minY && p.Y <= maxY).Select(p =>
                    {
                        return new Point((double)(p.X - minX) * ratioX, (double)(p.Y - minY) * ratioY);
                    }).ToArray())));
                }

                // Markers are built for every series type, lines included. When CreateMarker
                // returns null, no markers are drawn.
                var symbol = ChartUtils.CreateMarker(new Forms.Printing.Color(color.R, color.G, color.B), s.Entity.Marker);

                if (symbol != null)
                {
                    foreach (var point in s.Points.Where(p => p.X >= minX && p.X <= maxX && p.Y >= minY && p.Y <= maxY))
                    {
                        // The -5 offsets center the 10-unit marker drawing on the point.
                        elements.Add(new CanvasElement((double)(point.X - minX) * ratioX - 5 + marginLeft, (double)(point.Y - minY) * ratioY - 5 + marginTop, new Drawing(symbol, 10)));
                    }
                }
            }

            // The canvas keeps the full width and Height, margins included.
            return new Canvas(width, height, elements.ToArray());
        }

        /// <summary>
        /// The earliest value of a date axis over the rows of every series bound to a repeating
        /// field with both its axis fields, so that all the series are rebased on the same start
        /// date; null when no row has a date.
        /// </summary>
        private decimal? GetStartDate(ModelEditorBase model, Func<XYChartSeriesElement, ModelField> axisField)
        {
            // Min over nullable decimals ignores nulls and returns null when there are no rows or
            // every value is null; callers turn that into 0. The editor lookup uses First, as the
            // gathering loop does, and throws when no editor matches.
            return Series.Where(s => (s.Value as ModelValueSource)?.Field is MultipleInsertModelField && s.XAxisField != null && s.YAxisField != null)
                .Select(s => new { Field = axisField(s), Editor = model.Fields.Where(f => f.Descriptor == ((ModelValueSource)s.Value).Field).First() as MultipleInsertModelFieldEditor })
                .Where(x => x.Editor != null)
                .SelectMany(x => x.Editor.InternalItems.Select(i => ChartUtils.GetValue(i.GetField(x.Field.Name))))
                .Min();
        }

        /// <summary>
        /// Passes the entity map and id to the base; the fields stay unset until ReadData runs.
        /// </summary>
        internal XYChartElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

        /// <summary>
        /// After the base sets this element's own parent, each series, each band and each limit
        /// expression that is not null is attached to this element. The arrays must already be set
        /// by ReadData, because foreach over a null array throws.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            foreach (var i in m_Series) i.SetParent(this);
            foreach (var i in m_PlotBands) i.SetParent(this);
            if (m_XMinValueExpression != null) m_XMinValueExpression.SetParent(this);
            if (m_XMaxValueExpression != null) m_XMaxValueExpression.SetParent(this);
            if (m_YMinValueExpression != null) m_YMinValueExpression.SetParent(this);
            if (m_YMaxValueExpression != null) m_YMaxValueExpression.SetParent(this);
        }

        /// <summary>
        /// When a value is absent, the defaults are a height of 150, no series or bands, no limits,
        /// and every Show flag true. Base data is read after the chart's own fields.
        /// </summary>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Height = ReadInt(this, entities, element, "Height", 150);
            m_Series = ReadEntities<XYChartSeriesElement>(this, entities, element, "Series", new XYChartSeriesElement[0]);
            m_PlotBands = ReadEntities<XYChartPlotBandElement>(this, entities, element, "PlotBands", new XYChartPlotBandElement[0]);
            m_XMinValue = ReadNullableDouble(this, entities, element, "XMinValue", null);
            m_XMaxValue = ReadNullableDouble(this, entities, element, "XMaxValue", null);
            m_YMinValue = ReadNullableDouble(this, entities, element, "YMinValue", null);
            m_YMaxValue = ReadNullableDouble(this, entities, element, "YMaxValue", null);
            m_XMinValueExpression = ReadEntity<Expression>(this, entities, element, "XMinValueExpression", null);
            m_XMaxValueExpression = ReadEntity<Expression>(this, entities, element, "XMaxValueExpression", null);
            m_YMinValueExpression = ReadEntity<Expression>(this, entities, element, "YMinValueExpression", null);
            m_YMaxValueExpression = ReadEntity<Expression>(this, entities, element, "YMaxValueExpression", null);
            m_ShowXLabels = ReadBool(this, entities, element, "ShowXLabels", true);
            m_ShowXTicks = ReadBool(this, entities, element, "ShowXTicks", true);
            m_ShowXLines = ReadBool(this, entities, element, "ShowXLines", true);
            m_ShowYLabels = ReadBool(this, entities, element, "ShowYLabels", true);
            m_ShowYTicks = ReadBool(this, entities, element, "ShowYTicks", true);
            m_ShowYLines = ReadBool(this, entities, element, "ShowYLines", true);
            m_ShowLegend = ReadBool(this, entities, element, "ShowLegend", true);
            base.ReadData(entities, element);
        }

        public int Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        public XYChartSeriesElement[] Series
        {
            get { return m_Series; }
            set { m_Series = value; }
        }

        public XYChartPlotBandElement[] PlotBands
        {
            get { return m_PlotBands; }
            set { m_PlotBands = value; }
        }

        public double? XMinValue
        {
            get { return m_XMinValue; }
            set { m_XMinValue = value; }
        }

        public double? XMaxValue
        {
            get { return m_XMaxValue; }
            set { m_XMaxValue = value; }
        }

        public double? YMinValue
        {
            get { return m_YMinValue; }
            set { m_YMinValue = value; }
        }

        public double? YMaxValue
        {
            get { return m_YMaxValue; }
            set { m_YMaxValue = value; }
        }

        public Expression XMinValueExpression
        {
            get { return m_XMinValueExpression; }
            set { m_XMinValueExpression = value; }
        }

        public Expression XMaxValueExpression
        {
            get { return m_XMaxValueExpression; }
            set { m_XMaxValueExpression = value; }
        }

        public Expression YMinValueExpression
        {
            get { return m_YMinValueExpression; }
            set { m_YMinValueExpression = value; }
        }

        public Expression YMaxValueExpression
        {
            get { return m_YMaxValueExpression; }
            set { m_YMaxValueExpression = value; }
        }

        public bool ShowXLabels { get { return m_ShowXLabels; } set { m_ShowXLabels = value; } }

        public bool ShowXTicks { get { return m_ShowXTicks; } set { m_ShowXTicks = value; } }

        public bool ShowXLines { get { return m_ShowXLines; } set { m_ShowXLines = value; } }

        public bool ShowYLabels { get { return m_ShowYLabels; } set { m_ShowYLabels = value; } }

        public bool ShowYTicks { get { return m_ShowYTicks; } set { m_ShowYTicks = value; } }

        public bool ShowYLines { get { return m_ShowYLines; } set { m_ShowYLines = value; } }

        public bool ShowLegend { get { return m_ShowLegend; } set { m_ShowLegend = value; } }

        /// <summary>
        /// The default width is 400. The HTML output uses the available width instead.
        /// </summary>
        public override int? DefaultWidth
        {
            get { return 400; }
        }

        /// <summary>
        /// Each visitor and switch overload dispatches to the member for this concrete type.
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

        /// <summary>
        /// Holds one series and the points gathered for it. Points starts empty and is only added
        /// to.
        /// </summary>
        class _Series
        {
            public _Series()
            {
                this.Points = new List<_Point>();
            }

            public XYChartSeriesElement Entity { get; set; }

            public List<_Point> Points { get; private set; }
        }

        /// <summary>
        /// X and Y are already rebased when their axis is a date axis. XField keeps the editor, so
        /// a single-point date series can be padded by whole days.
        /// </summary>
        class _Point
        {
            public decimal X { get; set; }

            public ModelFieldEditorBase XField { get; set; }

            public decimal Y { get; set; }
        }
    }
}
