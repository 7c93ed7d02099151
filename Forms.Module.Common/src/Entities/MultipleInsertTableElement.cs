/*
 * Renders a table bound to a multiple insert model field, as Angular-bound HTML and as a PDF
 * element. Rows mode gives one column per header and one row per inserted item. Any other display
 * mode turns each header into a row, shows DisplayedHeaderCount items side by side, and in HTML
 * adds left and right scroller cells and a slider. Both outputs split the available width into
 * per-column pixel widths and pass each header's Content the width of its column, so header
 * contents are rendered once per item cell. ReadData fills every setting from XML with defaults,
 * and SetParent then reparents the headers to this table, so Headers must be set before SetParent
 * runs.
 */
namespace Forms.Module.Common.Entities
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using System.Xml;
  using Forms.Module.Common.Model;
  using Forms.Printing;

  /// <summary>
  /// Represents a multiple insert table model field.
  /// </summary>
  public sealed class MultipleInsertTableElement : SingleValueSourceElement, IModelScope
  {
    /// <summary>
    /// The dispaly mode.
    /// </summary>
    private MultipleInsertDisplayMode m_DisplayMode;
    /// <summary>
    /// A flag telling whether headers are shown or not.
    /// </summary>
    private bool m_ShowHeaders;
    /// <summary>
    /// The headers.
    /// </summary>
    private MultipleInsertTableHeaderElement[] m_Headers;
    /// <summary>
    /// The number of displayed headers. Used only in horizontal mode.
    /// </summary>
    private int m_DisplayedHeaderCount;
    /// <summary>
    /// The width in pixels of the headers column. Used only in horizontal mode and if headers are shown.
    /// </summary>
    private int m_HeaderWidth;
    /// <summary>
    /// A flag telling whether items have an alternate background color. Used only in horizontal mode.
    /// </summary>
    private bool m_AlternateBackgroundColor;
    /// <summary>
    /// A flag telling whether to show horizontal separators. Used only in horizontal mode.
    /// </summary>
    private bool m_ShowHorizontalSeparators;
    /// <summary>
    /// A flag telling whether to show vertical separators. Used only in horizontal mode.
    /// </summary>
    private bool m_ShowVerticalSeparators;

    #region Overrides

    /// <summary>
    /// Gets the height of the element without exceeding a given height.
    /// </summary>
    /// <returns>The height of the element.</returns>
    public override int GetHeight()
    {
      // The height is fixed at zero here, whatever the number of headers or items.
      return 0;
    }

    #endregion

    #region IModelScope Members

    /// <summary>
    /// Gets the model.
    /// </summary>
    /// <returns>The model.</returns>
    public Model GetModel()
    {
      // The casts require Value to be a ModelValueSource whose Field is a
      // MultipleInsertModelField, otherwise the call fails. Only the first reference is read, and
      // its insert model is the same one whose Lid names the fm-scope attributes in the HTML.
      return ((MultipleInsertModelField)((ModelValueSource)this.Value).Field).References[0].Insert.Model;
    }

    #endregion

    /// <summary>
    /// Registers the context of the element.
    /// </summary>
    /// <param name="registrationContext">The context of the registration.</param>
    public override void RegisterContext(RegistrationContext registrationContext)
    {
      // Only each header's Content is registered; labels, expression labels and tooltips are not.
      // ReadData defaults Headers to an empty array, so an element read from XML with no headers
      // registers nothing.
      foreach (MultipleInsertTableHeaderElement header in this.Headers)
      {
        if (header.Content != null)
        {
          // Headers without content are skipped, so they add nothing to the registration context.
          header.Content.RegisterContext(registrationContext);
        }
      }
    }

    /// <summary>
    /// Generates HTML for the content of the element.
    /// </summary>
    /// <param name="writer">The writer to use.</param>
    /// <param name="context">The context of the edition.</param>
    /// <param name="view">The view.</param>
    /// <param name="availableWidth">The available width for the element.</param>
    /// <param name="forTouchDevice">A flag telling whether we are generating HTML for a touch device.</param>
    /// <param name="omitContainer">A flag telling if the container of the element must be omitted.</param>
    protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
    {
      // If the value comes from a model field
      ModelValueSource modelValueSource = this.Value as ModelValueSource;
      // Value sources that are not model fields produce no HTML at all for this element.
      if (modelValueSource != null)
      {
        // The rest of the method reads FilteredName and References from this without a null check,
        // so the field must be a multiple insert model field.
        MultipleInsertModelField multipleInsertModelField = modelValueSource.Field as MultipleInsertModelField;
        // Rows layout: the header labels form one row and an ng-repeat row template repeats once
        // per item.
        if (this.DisplayMode == MultipleInsertDisplayMode.Rows)
        {
          writer.WriteStartElement("table");
          writer.WriteAttributeString("class", "fm_grid fm-table");
          // These widths are kept so that each item cell's content can be rendered at the width of
          // its column.
          int[] columnWidth = new int[this.Headers.Length];
          // Get total weight
          double totalWeight = 0;
          // The weights are summed so that each column can take its share of the width in
          // proportion to its weight.
          foreach (MultipleInsertTableHeaderElement header in this.Headers)
          {
            totalWeight += header.Weight;
          }

          // Size available for columns (remove 4 pixels from border)
          int remainingSize = availableWidth - 4;
          writer.WriteStartElement("colgroup");
          // For each header
          for (int i = 0; i < this.Headers.Length; i++)
          {
            MultipleInsertTableHeaderElement header = this.Headers[i];
            // Each column takes its weight's share of what is still left, then both the width and
            // the weight left shrink, so truncation leftovers flow to later columns and the last
            // column takes the rest. Example: availableWidth 404 leaves 400; with weights 1, 1, 1
            // the first column gets (400/3)*1 = 133, leaving 267 for weight 2, then 133, then 134.
            // If every weight is zero, every column is 0 wide.
            columnWidth[i] = totalWeight > 0 ? (int)((remainingSize / totalWeight) * header.Weight) : 0;
            remainingSize -= columnWidth[i];
            totalWeight -= header.Weight;
            writer.WriteStartElement("col");
            // The computed width is written on the matching col element, so the same number sizes
            // both the column and its content.
            writer.WriteAttributeString("style", string.Format("width: {0}px;", columnWidth[i]));
            writer.WriteEndElement();
          }

          writer.WriteEndElement();

          // If headers must be shown
          if (this.ShowHeaders)
          {
            // The header row is written only when ShowHeaders is set; the item row template below
            // is written either way.
            writer.WriteStartElement("tr");
            writer.WriteAttributeString("class", "fm-table-header");

            int headerIndex = 0;
            foreach (MultipleInsertTableHeaderElement header in this.Headers)
            {
              writer.WriteStartElement("td");
              string cellClass = "fm_grid_cell fm_label";
              // Vertical separators go between columns only, so the first header cell never gets
              // one; the item cells use the same rule.
              if (headerIndex > 0 && this.ShowVerticalSeparators)
              {
                cellClass += " fm-table-vertical-border-header";
              }

              writer.WriteAttributeString("class", cellClass);
              writer.WriteStartElement("div");
              // The tooltip is an expression bound at runtime through two attributes instead of
              // being evaluated here.
              if (header.Tooltip != null)
              {
                writer.WriteAttributeString("fm-custom-tooltip", "fm-custom-tooltip");
                writer.WriteAttributeString("fm-dynamic-tooltip", header.Tooltip.GetToStringAngularExpression());
              }

              writer.WriteAttributeString("style", "margin: 2px; text-align: center;");
              // The header label is written raw as markup, so it must already be HTML. When an
              // ExpressionLabel is set, it is bound instead of the French label.
              if (header.ExpressionLabel != null)
              {
                string expression = header.ExpressionLabel.GetToStringAngularExpression();
                // Only string and translated-string expressions are wrapped in fm_string_to_html;
                // expressions of other types are bound as they are.
                if (header.ExpressionLabel.Type == ExpressionType.String ||
                    header.ExpressionLabel.Type == ExpressionType.TranslatedString)
                {
                  expression = "fm_string_to_html(" + expression + ")";
                }

                // This class goes on the inner div, not on the cell, whose class was already
                // written above.
                writer.WriteAttributeString("class", "fm_label fm_label_important_light");
                writer.WriteAttributeString("ng-bind-html", expression + " | to_trusted");
                writer.WriteString(string.Empty);
              }
              else if (header.Label != null && header.Label.French != null)
              {
                // Only the French text of the label is rendered, whatever other translations the
                // label holds.
                writer.WriteRaw(header.Label.French.ToHtml());
              }
              else
              {
                // With neither an expression nor a French label, the header cell stays empty.
                writer.WriteString(string.Empty);
              }

              writer.WriteEndElement();
              writer.WriteEndElement();
              // headerIndex exists only to spot the first column for the separator rule.
              headerIndex++;
            }

            writer.WriteEndElement();
          }

          // A single row template is written; Angular repeats it per item, and track by $index
          // lets equal items appear more than once.
          writer.WriteStartElement("tr");
          writer.WriteAttributeString(
            "ng-repeat",
            string.Format("item in data.model.{0}.items track by $index", multipleInsertModelField.FilteredName));
          // The attribute name carries the insert model's Lid, and its value binds each repeated
          // item to that name.
          writer.WriteAttributeString(
            string.Format("fm-scope{0}", multipleInsertModelField.References[0].Insert.Model.Lid), "item");
          // In this mode, even and odd classes are always bound; AlternateBackgroundColor is not
          // read here.
          writer.WriteAttributeString("ng-class-even", "'fm-table-even'");
          writer.WriteAttributeString("ng-class-odd", "'fm-table-odd'");
          for (int i = 0; i < this.Headers.Length; i++)
          {
            MultipleInsertTableHeaderElement header = this.Headers[i];
            writer.WriteStartElement("td");
            string cellClass = "fm_grid_cell";
            // Horizontal separators go on every item cell, while vertical ones skip the first
            // column.
            if (this.ShowHorizontalSeparators)
            {
              cellClass += " fm-table-horizontal-border";
            }

            if (i > 0 && this.ShowVerticalSeparators)
            {
              cellClass += " fm-table-vertical-border";
            }

            writer.WriteAttributeString("class", cellClass);
            if (header.Content != null)
            {
              // Content is rendered once into the template with its column's width from the
              // colgroup loop; Angular then repeats it per item.
              header.Content.GenerateHtml(writer, context, view, columnWidth[i], forTouchDevice, false, false);
            }

            writer.WriteEndElement();
          }

          // The first end closes the item row, the second closes the table.
          writer.WriteEndElement();
          writer.WriteEndElement();
        }
        else
        {
          // Scrolling layout: a div fixed at the available width wraps the
          // fm-multiple-insert-table element, which gets the items path and the count of visible
          // item columns. The cells below refer to index, move_left, move_right and is_visible,
          // which Angular resolves at runtime.
          writer.WriteStartElement("div");
          writer.WriteAttributeString("style", string.Format("width: {0}px;", availableWidth));
          writer.WriteStartElement("fm-multiple-insert-table");
          writer.WriteAttributeString(
            "fm-model", string.Format("data.model.{0}.items", multipleInsertModelField.FilteredName));
          writer.WriteAttributeString("fm-displayed-columns", this.DisplayedHeaderCount.ToString());
          writer.WriteStartElement("table");
          writer.WriteAttributeString("class", "fm_grid fm-table");

          // Size left for columns (remove headers, scroller and four pixels from border)
          int remainingSize = availableWidth - ((this.ShowHeaders ? this.HeaderWidth : 0) + 30 + 4);
          // The space for item columns is the available width minus the header column (if shown),
          // the two 15-pixel scroller columns (the 30) and 4 pixels of border.
          int[] columnWidth = new int[this.DisplayedHeaderCount];
          for (int i = 0; i < this.DisplayedHeaderCount; i++)
          {
            // The width left is split evenly with integer division, so leftover pixels go to later
            // columns. Example: availableWidth 400, HeaderWidth 100 and 3 shown items leave 400 -
            // 134 = 266, split as 266/3 = 88, then 178/2 = 89, then 89. A count of zero or less
            // skips the loop.
            columnWidth[i] = remainingSize / (this.DisplayedHeaderCount - i);
            remainingSize -= columnWidth[i];
          }

          // The col order must match the cell order of the first row: header column, left
          // scroller, item slots, right scroller.
          writer.WriteStartElement("colgroup");
          if (this.ShowHeaders)
          {
            writer.WriteStartElement("col");
            writer.WriteAttributeString("style", string.Format("width: {0}px;", this.HeaderWidth));
            writer.WriteEndElement();
          }

          writer.WriteStartElement("col");
          // This and the closing 15-pixel column make up the 30 pixels taken off the item space
          // above.
          writer.WriteAttributeString("style", string.Format("width: {0}px;", 15));
          writer.WriteEndElement();

          for (int i = 0; i < this.DisplayedHeaderCount; i++)
          {
            writer.WriteStartElement("col");
            writer.WriteAttributeString("style", string.Format("width: {0}px;", columnWidth[i]));
            writer.WriteEndElement();
          }

          writer.WriteStartElement("col");
          writer.WriteAttributeString("style", string.Format("width: {0}px;", 15));
          writer.WriteEndElement();
          writer.WriteEndElement();

          // first limits the scroller cells to the first header row; cellIndex counts header rows
          // for the alternating classes and separators.
          bool first = true;
          int cellIndex = 0;
          // Each header becomes one table row, with one cell per visible item slot.
          foreach (MultipleInsertTableHeaderElement header in this.Headers)
          {
            writer.WriteStartElement("tr");

            // The alternation follows the header row index, starting with even at index 0, not the
            // items.
            if (this.AlternateBackgroundColor)
            {
              writer.WriteAttributeString("class", cellIndex % 2 == 0 ? "fm-table-even" : "fm-table-odd");
            }

            if (this.ShowHeaders)
            {
              writer.WriteStartElement("td");
              string cellClass = "fm-table-header fm_grid_cell fm_label";
              // Horizontal separators go between header rows, so the first row has none.
              if (cellIndex > 0 && this.ShowHorizontalSeparators)
              {
                cellClass += " fm-table-horizontal-border-header";
              }

              writer.WriteAttributeString("class", cellClass);
              writer.WriteStartElement("div");
              if (header.Tooltip != null)
              {
                writer.WriteAttributeString("fm-custom-tooltip", "fm-custom-tooltip");
                writer.WriteAttributeString("fm-dynamic-tooltip", header.Tooltip.GetToStringAngularExpression());
              }

              // Header text is right-aligned in this layout, where rows mode centres it; the label
              // logic that follows is the same.
              writer.WriteAttributeString("style", "margin: 2px; text-align: right;");
              if (header.ExpressionLabel != null)
              {
                string expression = header.ExpressionLabel.GetToStringAngularExpression();
                if (header.ExpressionLabel.Type == ExpressionType.String ||
                    header.ExpressionLabel.Type == ExpressionType.TranslatedString)
                {
                  expression = "fm_string_to_html(" + expression + ")";
                }

                writer.WriteAttributeString("class", "fm_label fm_label_important_light");
                writer.WriteAttributeString("ng-bind-html", expression + " | to_trusted");
                writer.WriteString(string.Empty);
              }
              else if (header.Label != null && header.Label.French != null)
              {
                writer.WriteRaw(header.Label.French.ToHtml());
              }
              else
              {
                writer.WriteString(string.Empty);
              }

              writer.WriteEndElement();
              writer.WriteEndElement();
            }

            // The left scroller cell is written only once and spans every header row plus the
            // slider row.
            if (first)
            {
              writer.WriteStartElement("td");
              writer.WriteAttributeString("ng-click", "move_left()");
              writer.WriteAttributeString("class", "fm_grid_cell fm_multiple_insert_table_left_scroller");
              // Example: 3 headers give a rowspan of 4, covering the three header rows and the
              // slider row, which is why the slider row has no scroller cells.
              writer.WriteAttributeString("rowspan", (this.Headers.Length + 1).ToString());
              writer.WriteStartElement("div");
              writer.WriteAttributeString("class", "image_leftarrow_png");
              writer.WriteAttributeString("style", "margin: auto;");
              writer.WriteEndElement();
              writer.WriteEndElement();
            }

            // Slot i shows the item at offset i from the current index, so the same header content
            // is written once per visible slot.
            for (int i = 0; i < this.DisplayedHeaderCount; i++)
            {
              writer.WriteStartElement("td");
              string cellClass = "fm_grid_cell";
              if (cellIndex > 0 && this.ShowHorizontalSeparators)
              {
                cellClass += " fm-table-horizontal-border";
              }

              if (i > 0 && this.ShowVerticalSeparators)
              {
                cellClass += " fm-table-vertical-border";
              }

              writer.WriteAttributeString("class", cellClass);
              // The scope attribute binds slot i to items[index + i], and fm-index carries the
              // same offset.
              writer.WriteAttributeString(
                string.Format("fm-scope{0}", multipleInsertModelField.References[0].Insert.Model.Lid),
                string.Format("data.model.{0}.items[index + {1}]", multipleInsertModelField.FilteredName, i));
              writer.WriteAttributeString("fm-index", string.Format("index+{0}", i));
              if (header.Content != null)
              {
                writer.WriteStartElement("div");
                // The content div is shown only while is_visible(index + i) holds for that slot.
                writer.WriteAttributeString("ng-show", string.Format("is_visible(index + {0})", i));
                header.Content.GenerateHtml(writer, context, view, columnWidth[i], forTouchDevice, false, false);
                writer.WriteEndElement();
              }

              writer.WriteEndElement();
            }

            // The right scroller closes the first row and spans the same rows as the left one.
            if (first)
            {
              writer.WriteStartElement("td");
              writer.WriteAttributeString("ng-click", "move_right()");
              writer.WriteAttributeString("class", "fm_grid_cell fm_multiple_insert_table_right_scroller");
              writer.WriteAttributeString("rowspan", (this.Headers.Length + 1).ToString());
              writer.WriteStartElement("div");
              writer.WriteAttributeString("class", "image_rightarrow_png");
              writer.WriteAttributeString("style", "margin: auto;");
              writer.WriteEndElement();
              writer.WriteEndElement();
            }

            writer.WriteEndElement();
            // Scroller cells are written only in the first header row, and cellIndex advances for
            // each header row.
            first = false;
            cellIndex++;
          }

          // The final row holds an optional blank header cell and one cell spanning all item slots
          // with the slider div; the scroller columns are already covered by the rowspans.
          writer.WriteStartElement("tr");
          if (this.ShowHeaders)
          {
            writer.WriteStartElement("td");
            writer.WriteAttributeString("class", "fm-table-header fm_grid_cell");
            writer.WriteEndElement();
          }

          writer.WriteStartElement("td");
          writer.WriteAttributeString("class", "fm_grid_cell");
          writer.WriteAttributeString("colspan", this.DisplayedHeaderCount.ToString());
          writer.WriteStartElement("div");
          writer.WriteAttributeString("class", "fm_multiple_insert_table_slider");
          writer.WriteString(string.Empty);
          writer.WriteEndElement();
          writer.WriteEndElement();
          writer.WriteEndElement();

          // These three ends close the table, the fm-multiple-insert-table element and the
          // fixed-width div, in that order.
          writer.WriteEndElement();
          writer.WriteEndElement();
          writer.WriteEndElement();
        }
      }
    }

    /// <summary>
    /// Generates the PDF element.
    /// </summary>
    /// <param name="editionContext">The context of the edition.</param>
    /// <param name="printingContext">The context of the printing process.</param>
    /// <param name="model">The model.</param>
    /// <param name="availableWidth">The available width.</param>
    /// <returns>The generated PDF element.</returns>
    protected override Printing.Element InternalGeneratePdf(
      EditionContext editionContext, PrintingContext printingContext, ModelEditorBase model, int availableWidth)
    {
      // Any value source other than a model field leads to a null result at the end of the method.
      ModelValueSource modelValueSource = this.Value as ModelValueSource;
      ModelField modelField = modelValueSource != null ? modelValueSource.Field : null;
      if (modelField != null)
      {
        // The model must contain an editor whose Descriptor is this field, since First throws when
        // no editor matches.
        ModelFieldEditorBase fieldEditor = model.Fields.Where(f => f.Descriptor == modelField).First();
        MultipleInsertModelFieldEditor multipleInsertModelFieldEditor =
          fieldEditor as MultipleInsertModelFieldEditor;
        // If the matching editor is not a multiple insert editor, nothing is printed and null is
        // returned.
        if (multipleInsertModelFieldEditor != null)
        {
          // There is one editor per inserted item, copied into an array so that the scrolling
          // layout can index into it.
          ModelEditorBase[] editors = multipleInsertModelFieldEditor.InternalItems.ToArray();
          if (this.DisplayMode == MultipleInsertDisplayMode.Rows)
          {
            List<Printing.Element> elements = new List<Printing.Element>();
            List<Printing.Color> colors = new List<Printing.Color>();
            int[] columnWidth = new int[this.Headers.Length];
            double totalWeight = this.Headers.Sum(h => h.Weight);
            int remainingSize = availableWidth - 2;
            for (int j = 0; j < this.Headers.Length; j++)
            {
              // Same carry-over split as the HTML, but computed from 2 pixels less instead of 4.
              // Example: availableWidth 400 leaves 398; weights 1, 1, 1 give 132, then 133, then
              // 133.
              columnWidth[j] = totalWeight > 0 ? (int)((this.Headers[j].Weight / totalWeight) * remainingSize) : 0;
              remainingSize -= columnWidth[j];
              totalWeight -= this.Headers[j].Weight;
            }

            // The header row holds one cell per header; elements and colors grow together, one
            // entry per cell in row order.
            if (this.ShowHeaders)
            {
              foreach (MultipleInsertTableHeaderElement header in this.Headers)
              {
                Printing.Element headerElement = null;
                if (header.ExpressionLabel != null)
                {
                  // The expression is evaluated against the table's own model, not an item. A date
                  // at midnight prints as a short date ("d"), any other date as short date and
                  // time ("g"), in the current culture; null gives empty text.
                  object value = header.ExpressionLabel.Evaluate(editionContext, model);
                  string text = string.Empty;
                  if (value != null)
                  {
                    if (value is DateTime)
                    {
                      DateTime date = (DateTime)value;
                      if (date == date.Date)
                      {
                        text = date.ToString("d");
                      }
                      else
                      {
                        text = date.ToString("g");
                      }
                    }
                    else
                    {
                      text = value.ToString();
                    }
                  }

                  headerElement = printingContext.CreateLabel(
                    text, Theme.LightTextColor, null, true, false, false);
                }
                else if (header.Label != null && header.Label.French != null)
                {
                  headerElement = header.Label.French.ToPdf(printingContext, false);
                }

                // headerElement stays null when the header has neither an expression nor a French
                // label; it is wrapped anyway, so the cell count stays the same.
                elements.Add(new Border(headerElement, 2, null, null) { HorizontalAlignment = 0.5, VerticalAlignment = 0.5 });
                colors.Add(Theme.InactiveControlLightLight);
              }
            }

            // Each item adds one grid row of Headers.Length cells, with null placeholders for
            // headers that have no content so that later cells stay in their columns.
            foreach (ModelEditorBase editor in editors)
            {
              for (int j = 0; j < this.Headers.Length; j++)
              {
                MultipleInsertTableHeaderElement header = this.Headers[j];
                if (header.Content != null)
                {
                  Printing.Element content = header.Content.GeneratePdf(
                    editionContext, printingContext, editor, columnWidth[j] - 4);
                  elements.Add(new Border(content, 2, null, null));
                }
                else
                {
                  elements.Add(null);
                }

                colors.Add(null);
              }
            }

            // The grid's column weights are the header weights themselves, wrapped in a border of
            // 1 drawn in InactiveControlLightLight.
            return new Border(
              new Grid(
                this.Headers.Select(h => h.Weight), elements, colors, null, null), 1, Theme.InactiveControlLightLight, null);
          }
          else
          {
            // Items are printed in lines of DisplayedHeaderCount columns. Example: 7 items and 3
            // per line give 3 lines, the last with one item and two empty slots; no items give no
            // lines.
            int lineCount = (int)Math.Ceiling((double)editors.Length / (double)this.DisplayedHeaderCount);
            List<Printing.Element> lines = new List<Printing.Element>();
            // Shown headers take one extra leading column, so item slot j sits at index j + 1 in
            // that case.
            int[] columnWidth =
              new int[this.DisplayedHeaderCount + (this.ShowHeaders ? 1 : 0)];
            double[] columnWeight = new double[columnWidth.Length];
            int remainingSize = availableWidth - 2;
            if (this.ShowHeaders)
            {
              // The header column keeps its fixed HeaderWidth; the PDF has no scroller columns, so
              // the rest goes to the item slots.
              columnWidth[0] = this.HeaderWidth;
              remainingSize -= columnWidth[0];
            }

            for (int i = 0; i < this.DisplayedHeaderCount; i++)
            {
              // Same even split as the HTML. Example: availableWidth 400 and HeaderWidth 100 leave
              // 298, split as 99, 99 and 100, giving widths 100, 99, 99, 100.
              int targetWidth = remainingSize / (this.DisplayedHeaderCount - i);
              remainingSize -= targetWidth;
              columnWidth[i + (this.ShowHeaders ? 1 : 0)] = targetWidth;
            }

            // Pixel widths become fractions of their total for the Grid. Example: 100/398 is about
            // 0.251 for the header column.
            int fullWidth = columnWidth.Sum(w => w);
            for (int i = 0; i < columnWeight.Length; i++)
            {
              columnWeight[i] = (double)columnWidth[i] / (double)fullWidth;
            }

            // Each line is its own bordered grid covering items i * count to i * count + count -
            // 1, and the header cells are repeated in every line.
            for (int i = 0; i < lineCount; i++)
            {
              List<Printing.Element> elements = new List<Printing.Element>();
              List<Printing.Color> colors = new List<Printing.Color>();
              // Each header adds one grid row: an optional header cell, then one cell per item
              // slot.
              foreach (MultipleInsertTableHeaderElement header in this.Headers)
              {
                if (this.ShowHeaders)
                {
                  Printing.Element headerElement = null;
                  if (header.ExpressionLabel != null)
                  {
                    // The header expression is evaluated again for every line, with the same date
                    // and null formatting as in rows mode.
                    object value = header.ExpressionLabel.Evaluate(editionContext, model);
                    string text = string.Empty;
                    if (value != null)
                    {
                      if (value is DateTime)
                      {
                        DateTime date = (DateTime)value;
                        if (date == date.Date)
                        {
                          text = date.ToString("d");
                        }
                        else
                        {
                          text = date.ToString("g");
                        }
                      }
                      else
                      {
                        text = value.ToString();
                      }
                    }

                    headerElement = printingContext.CreateLabel(
                      text, Theme.LightTextColor, null, true, false, false);
                  }
                  else if (header.Label != null && header.Label.French != null)
                  {
                    headerElement = header.Label.French.ToPdf(printingContext, false);
                  }

                  // The horizontal alignment is 1 here, where rows mode uses 0.5, to match the
                  // right-aligned HTML header text.
                  elements.Add(new Border(headerElement, 2, null, null) { VerticalAlignment = 0.5, HorizontalAlignment = 1 });
                  colors.Add(Theme.InactiveControlLightLight);
                }

                for (int j = 0; j < this.DisplayedHeaderCount; j++)
                {
                  int editorIndex = i * this.DisplayedHeaderCount + j;
                  if (editorIndex < editors.Length)
                  {
                    ModelEditorBase editor = editors[editorIndex];
                    Printing.Element content = null;
                    if (header.Content != null)
                    {
                      content = header.Content.GeneratePdf(
                        editionContext, printingContext, editor, columnWidth[j + (this.ShowHeaders ? 1 : 0)] - 4);
                    }

                    // Unlike rows mode, a header without content still gets a bordered cell here.
                    elements.Add(new Border(content, 2, null, null));
                    colors.Add(null);
                  }
                  else
                  {
                    // Slots past the last item become null cells, so every line has the same
                    // number of columns.
                    elements.Add(null);
                    colors.Add(null);
                  }
                }
              }

              lines.Add(new Border(
                new Grid(columnWeight, elements, colors, null, null), 1, Theme.InactiveControlLightLight, null));
            }

            // The lines are stacked in a one-column grid with no colors.
            return new Grid(new double[] { 1 }, lines, null, null, null);
          }
        }
      }

      // Reached for non-model value sources and for editors that are not multiple insert editors.
      return null;
    }

    #region Referenceable

    /// <summary>
    /// Creates a multiple insert table with an id.
    /// </summary>
    /// <param name="entities">The entities that already exist in the context.</param>
    /// <param name="id">The id.</param>
    internal MultipleInsertTableElement(Dictionary<Guid, Entity> entities, Guid id)
      : base(entities, id)
    {
    }

    /// <summary>
    /// Sets the parent.
    /// </summary>
    /// <param name="parent">The parent.</param>
    internal override void SetParent(Entity parent)
    {
      // The base parent is set first, then every header is reparented to this table. m_Headers
      // must be set, through ReadData or the Headers setter, before this runs; a null array makes
      // the loop throw.
      base.SetParent(parent);
      foreach(var e in this.m_Headers) e.SetParent(this);
    }

    #endregion

    #region Entity

    /// <summary>
    /// Reads the data of an XML element.
    /// </summary>
    /// <param name="entities">The entities that already exist in the context, before reading the element.</param>
    /// <param name="element">The XML element.</param>
    internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
    {
      // Each setting falls back to a default: Rows mode, headers shown, no headers, 3 shown items,
      // a header width of 100 and all three flags off. This class's own fields are read before
      // base.ReadData.
      this.m_DisplayMode =
        ReadEnum(this, entities, element, "DisplayMode", MultipleInsertDisplayMode.Rows);
      this.m_ShowHeaders =
        ReadBool(this, entities, element, "ShowHeaders", true);
      // Headers are read as child entities; SetParent, not this method, attaches them to the
      // table.
      this.m_Headers =
        ReadEntities(this, entities, element, "Headers", new MultipleInsertTableHeaderElement[] { });
      this.m_DisplayedHeaderCount =
        ReadInt(this, entities, element, "DisplayedHeaderCount", 3);
      this.m_HeaderWidth =
        ReadInt(this, entities, element, "HeaderWidth", 100);
      this.m_AlternateBackgroundColor =
        ReadBool(this, entities, element, "AlternateBackgroundColor", false);
      this.m_ShowHorizontalSeparators =
        ReadBool(this, entities, element, "ShowHorizontalSeparators", false);
      this.m_ShowVerticalSeparators =
        ReadBool(this, entities, element, "ShowVerticalSeparators", false);
      base.ReadData(entities, element);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the displayed mode.
    /// </summary>
    public MultipleInsertDisplayMode DisplayMode
    {
      // Rows selects the column-per-header layout; any other value selects the header-per-row
      // layout with a set number of visible items.
      get
      {
        return this.m_DisplayMode;
      }

      set
      {
        this.m_DisplayMode = value;
      }
    }

    /// <summary>
    /// Gets or sets the show headers.
    /// </summary>
    public bool ShowHeaders
    {
      get
      {
        return this.m_ShowHeaders;
      }

      set
      {
        this.m_ShowHeaders = value;
      }
    }

    /// <summary>
    /// Gets or sets the headers.
    /// </summary>
    public MultipleInsertTableHeaderElement[] Headers
    {
      get
      {
        return this.m_Headers;
      }

      // Assigning a new array does not reparent the headers; only SetParent does that.
      set
      {
        this.m_Headers = value;
      }
    }

    /// <summary>
    /// Gets or sets the displayed header count.
    /// </summary>
    public int DisplayedHeaderCount
    {
      get
      {
        return this.m_DisplayedHeaderCount;
      }

      // The count of visible item slots in HTML and of items per line in PDF; the setter does no
      // range check.
      set
      {
        this.m_DisplayedHeaderCount = value;
      }
    }

    /// <summary>
    /// Gets or sets the header width. Used only in horizontal mode and if headers are shown.
    /// </summary>
    public int HeaderWidth
    {
      get
      {
        return this.m_HeaderWidth;
      }

      // Subtracted from the available width in both outputs, but only when ShowHeaders is set.
      set
      {
        this.m_HeaderWidth = value;
      }
    }

    /// <summary>
    /// Gets or sets a flag telling whether items have an alternate background color. Used only in horizontal mode.
    /// </summary>
    public bool AlternateBackgroundColor
    {
      get
      {
        return this.m_AlternateBackgroundColor;
      }

      // Read only by the HTML scrolling layout; the PDF output does not use it.
      set
      {
        this.m_AlternateBackgroundColor = value;
      }
    }

    /// <summary>
    /// Gets or sets a flag telling whether to show horizontal separators. Used only in horizontal mode.
    /// </summary>
    public bool ShowHorizontalSeparators
    {
      get
      {
        return this.m_ShowHorizontalSeparators;
      }

      // Read by both HTML layouts; the PDF output does not use it.
      set
      {
        this.m_ShowHorizontalSeparators = value;
      }
    }

    /// <summary>
    /// Gets or sets a flag telling whether to show vertical separators. Used only in horizontal mode.
    /// </summary>
    public bool ShowVerticalSeparators
    {
      get
      {
        return this.m_ShowVerticalSeparators;
      }

      // Read by both HTML layouts, where it never applies to the first column or slot; the PDF
      // output does not use it.
      set
      {
        this.m_ShowVerticalSeparators = value;
      }
    }

    #endregion

    #region Switch

    /// <summary>
    /// Gets the default width of the element.
    /// </summary>
    public override int? DefaultWidth
    {
      get
      {
        // A fixed default of 400, whatever the number of headers or display mode.
        return 400;
      }
    }

    /// <summary>
    /// Accepts the specified visitor.
    /// </summary>
    /// <param name="visitor">The visitor.</param>
    public override void Accept(IEntityVisitor visitor)
    {
      // Each Accept overload passes this concrete type to the visitor or switch of one hierarchy:
      // entity, value source element or element.
      visitor.Visit(this);
    }

    /// <summary>
    /// Accepts the specified switch.
    /// </summary>
    /// <typeparam name="T">The type of the return value.</typeparam>
    /// <param name="s">The switch.</param>
    /// <returns>The transformed value.</returns>
    public override T Accept<T>(IEntitySwitch<T> s)
    {
      return s.Get(this);
    }

    /// <summary>
    /// Accepts the specified visitor.
    /// </summary>
    /// <param name="visitor">The visitor.</param>
    public override void Accept(IValueSourceElementVisitor visitor)
    {
      visitor.Visit(this);
    }

    /// <summary>
    /// Accepts the specified visitor.
    /// </summary>
    /// <param name="visitor">The visitor.</param>
    public override void Accept(IElementVisitor visitor)
    {
      visitor.Visit(this);
    }

    /// <summary>
    /// Accepts the specified switch.
    /// </summary>
    /// <typeparam name="T">The type of the return value.</typeparam>
    /// <param name="s">The switch.</param>
    /// <returns>The transformed value.</returns>
    public override T Accept<T>(IValueSourceElementSwitch<T> s)
    {
      return s.Get(this);
    }

    /// <summary>
    /// Accepts the specified switch.
    /// </summary>
    /// <typeparam name="T">The type of the return value.</typeparam>
    /// <param name="s">The switch.</param>
    /// <returns>The transformed value.</returns>
    public override T Accept<T>(IElementSwitch<T> s)
    {
      return s.Get(this);
    }

    #endregion
  }
}
