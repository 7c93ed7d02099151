/*
 * Renders a form element that repeats a sub-form once per item of a multi-valued model field, both
 * as AngularJS-annotated HTML and as a printable element tree. ReadData fills five layout settings
 * from XML with defaults, and both renderers read them later. RegisterContext walks InsertsViews
 * and registers each insert's edit view so it can be opened from a row. GenerateHtmlContent picks
 * one of two layouts from DisplayMode and uses ng-switch on each item's model type to show only
 * the matching insert's display view. InternalGeneratePdf looks up the field's editor and stacks
 * one rendered display view per existing item.
 */
using System.Collections.Generic;
using System.Linq;
using Forms.Printing;
using Forms.Module.Common.Model;
using System.Xml;
using System;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Each entry of InsertsViews pairs an Insert with a display view and an optional edit view;
    /// both renderers branch on these pairs by the insert model's Name or Lid.
    /// </summary>
    public sealed class MultipleInsertStackElement : MultipleInsertElement
    {
        /// <summary>
        /// Defaults to Rows when the XML omits it; any other value selects the stacked layout in
        /// GenerateHtmlContent.
        /// </summary>
        private MultipleInsertDisplayMode m_DisplayMode;
        /// <summary>
        /// Defaults to true in ReadData; adds a delete column or cell holding a Minus button.
        /// </summary>
        private bool m_ShowDeleteButton;
        /// <summary>
        /// Optional; when null or its French text is empty, the delete call passes null instead of
        /// a prompt string.
        /// </summary>
        private TranslatedString m_DeletePromptMessage;
        /// <summary>
        /// Defaults to true in ReadData; edit buttons appear only for inserts that also have an
        /// EditView.
        /// </summary>
        private bool m_ShowEditButton;
        /// <summary>
        /// Defaults to false; only the Rows layout reads it, to add even/odd row classes.
        /// </summary>
        private bool m_AlternateBackgroundColor;

        /// <summary>
        /// Reports zero height whatever the number of items or inserts.
        /// </summary>
        public override int GetHeight()
        {
            return 0;
        }

        /// <summary>
        /// Registers every insert's edit view so the edit call emitted in the HTML can refer to it
        /// by Lid. An edit view that is the same object as its display view is not added to
        /// EditViews, and the Contains check keeps one entry when several inserts share an edit
        /// view. RegisterContext is still called on the edit view each time it is met, even if it
        /// was already listed; inserts without an edit view are skipped entirely.
        /// </summary>
        public override void RegisterContext(RegistrationContext registrationContext)
        {
            foreach (InsertViews insertsView in InsertsViews)
            {
                if (insertsView.EditView != null)
                {
                    if (insertsView.EditView != insertsView.DisplayView
                        && !registrationContext.EditViews.Contains(insertsView.EditView))
                    {
                        registrationContext.EditViews.Add(insertsView.EditView);
                    }

                    insertsView.EditView.RegisterContext(registrationContext);
                }
            }
        }

        /// <summary>
        /// Writes nothing unless Value is a ModelValueSource, since every Angular expression is
        /// built from that field's FilteredName (for example data.model.X.items). Both layouts emit
        /// a table marked fm-multiple-insert with fm-errors bound to the field's errors list, and
        /// both repeat over the items with track by $index, so identical items do not collide.
        /// </summary>
        protected override void GenerateHtmlContent(
            XmlWriter writer,
            EditionContext context,
            View view,
            int availableWidth,
            bool forTouchDevice,
            bool omitContainer)
        {
            if (Value is ModelValueSource)
            {
                ModelField field = ((ModelValueSource)Value).Field;

                // Touch devices get larger buttons, 28 instead of 18.
                int buttonWidth = forTouchDevice ? 28 : 18;

                // Rows layout: one table row per item, with the content cell followed by optional
                // edit and delete cells.
                if (DisplayMode == MultipleInsertDisplayMode.Rows)
                {
                    writer.WriteStartElement("table");
                    writer.WriteAttributeString("class", "fm_grid");
                    writer.WriteAttributeString("fm-multiple-insert", "fm-multiple-insert");
                    writer.WriteAttributeString(
                        "fm-errors",
                        string.Format("data.model.{0}.errors", field.FilteredName));
                    {
                        writer.WriteStartElement("tr");
                        // The repeat sits on the tr, so each item becomes its own row.
                        writer.WriteAttributeString(
                            "ng-repeat",
                            string.Format("item in data.model.{0}.items track by $index", field.FilteredName));
                        // Adds the fm-table-even and fm-table-odd classes by row parity; the
                        // values are quoted because ng-class-even and ng-class-odd evaluate them
                        // as Angular expressions.
                        if (this.AlternateBackgroundColor)
                        {
                            writer.WriteAttributeString("ng-class-even", "'fm-table-even'");
                            writer.WriteAttributeString("ng-class-odd", "'fm-table-odd'");
                        }

                        {
                            writer.WriteStartElement("td");
                            if (view.ViewType == ViewType.Responsive)
                            {
                                writer.WriteAttributeString("class", "fm_grid_cell fm_grid_cell_responsive");
                            }
                            else
                            {
                                writer.WriteAttributeString("class", "fm_grid_cell");
                            }

                            // Each child div carries ng-switch-when with an insert model name, so
                            // for a given item only the div whose name matches item.model.$type is
                            // shown.
                            writer.WriteAttributeString("ng-switch", "item.model.$type");
                            // The content cell gets what is left after the button columns.
                            // Example: availableWidth 400 with both buttons gives 400 - 22 - 22 =
                            // 356 on desktop and 400 - 32 - 34 = 334 on touch.
                            int cellWidth = availableWidth;
                            if (ShowEditButton)
                            {
                                if (forTouchDevice)
                                {
                                    cellWidth -= 32;
                                }
                                else
                                {
                                    cellWidth -= 22;
                                }
                            }

                            if (ShowDeleteButton)
                            {
                                if (forTouchDevice)
                                {
                                    cellWidth -= 34;
                                }
                                else
                                {
                                    cellWidth -= 22;
                                }
                            }

                            // Clamps narrow widths. For example, 50 on touch with both buttons
                            // gives 50 - 66 = -16, which becomes 0, so a negative width never
                            // reaches the display views.
                            cellWidth = Math.Max(0, cellWidth);

                            foreach (InsertViews insertsView in InsertsViews)
                            {
                                writer.WriteStartElement("div");
                                writer.WriteAttributeString("ng-switch-when", insertsView.Insert.Model.Name);
                                {
                                    writer.WriteStartElement("div");
                                    // The attribute name embeds the insert model's Lid and its
                                    // value is item. The display view rendered inside therefore
                                    // gets an attribute keyed to its own model, pointing at the
                                    // repeated item.
                                    writer.WriteAttributeString(
                                        string.Format("fm-scope{0}", insertsView.Insert.Model.Lid),
                                        "item");
                                    // The display view is passed as both the generating object and
                                    // its view argument, and it is rendered at the reduced cell
                                    // width rather than availableWidth.
                                    insertsView.DisplayView.GenerateHtml(
                                        writer,
                                        context,
                                        insertsView.DisplayView,
                                        cellWidth,
                                        forTouchDevice,
                                        false,
                                        false);
                                    writer.WriteEndElement();
                                }

                                writer.WriteEndElement();
                            }

                            writer.WriteEndElement();

                            // The edit column is switched by item type too. Every insert gets a
                            // div, but inserts without an edit view leave it empty, so the column
                            // stays aligned across rows.
                            if (ShowEditButton)
                            {
                                writer.WriteStartElement("td");
                                writer.WriteAttributeString("ng-switch", "item.model.$type");
                                writer.WriteAttributeString("class", "fm_grid_cell");
                                writer.WriteAttributeString("style", "padding: 2px;");
                                foreach (InsertViews insertsView in InsertsViews)
                                {
                                    writer.WriteStartElement("div");
                                    writer.WriteAttributeString("ng-switch-when", insertsView.Insert.Model.Name);

                                    if (insertsView.EditView != null)
                                    {
                                        // The click expression calls editItem with the items list,
                                        // the row index, the edit view's Lid and a dialog title.
                                        // The title is the insert title's Angular expression when
                                        // one exists, otherwise the text Edition.
                                        ButtonElement.CreateButton(
                                            Id,
                                            writer,
                                            context,
                                            buttonWidth,
                                            forTouchDevice,
                                            null,
                                            null,
                                            PredefinedButtonImage.Edit,
                                            null,
                                            ButtonStyle.Button,
                                            "Modifier",
                                            null,
                                            string.Format(
                                                "editItem(data.model.{0}.items, $index, {1}, {2})",
                                                field.FilteredName,
                                                insertsView.EditView.Lid,
                                                insertsView.Insert.Title != null ?
                                                insertsView.Insert.Title.GetToStringAngularExpression() :
                                                "Edition"),
                                            0.5,
                                            null,
                                            false);
                                    }

                                    writer.WriteEndElement();
                                }

                                writer.WriteEndElement();
                            }

                            // The delete cell is not switched by type: every row gets the same
                            // button, whatever the item's model.
                            if (ShowDeleteButton)
                            {
                                writer.WriteStartElement("td");
                                writer.WriteAttributeString("class", "fm_grid_cell");
                                writer.WriteAttributeString("style", "padding: 2px;");

                                string prompt;

                                // Only the French text of the prompt is used. Single quotes are
                                // backslash-escaped so the prompt stays inside the quoted Angular
                                // string; for example L'item becomes 'L\'item'.
                                if (DeletePromptMessage == null || string.IsNullOrEmpty(DeletePromptMessage.French))
                                {
                                    prompt = string.Format(
                                        "deleteItem(data.model.{0}.items, $index, null)",
                                        field.FilteredName);
                                }
                                else
                                {
                                    prompt = string.Format(
                                        "deleteItem(data.model.{0}.items, $index, '{1}')",
                                        field.FilteredName,
                                        DeletePromptMessage.French.Replace("'", "\\'"));
                                }

                                // On touch devices the button is wrapped in a div that adds 2px of
                                // left padding. The matching close below uses the same condition,
                                // which keeps the writer's nesting balanced.
                                if (forTouchDevice)
                                {
                                    writer.WriteStartElement("div");
                                    writer.WriteAttributeString("style", "padding-left: 2px;");
                                }

                                ButtonElement.CreateButton(
                                    Id,
                                    writer,
                                    context,
                                    buttonWidth,
                                    forTouchDevice,
                                    null,
                                    null,
                                    PredefinedButtonImage.Minus,
                                    null,
                                    ButtonStyle.Button,
                                    "Supprimer",
                                    null,
                                    prompt,
                                    0.5,
                                    null,
                                    false);

                                if (forTouchDevice)
                                {
                                    writer.WriteEndElement();
                                }

                                writer.WriteEndElement();
                            }
                        }

                        // Closes the repeated row; the next close ends the grid table.
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                }
                else
                {
                    // Stacked layout: an outer div fixed at availableWidth pixels holds a single
                    // row. The repeat is on the td, so each item becomes a cell beside the others
                    // in that row.
                    writer.WriteStartElement("div");
                    writer.WriteAttributeString("class", "fm_multipleinsertstack_column");
                    writer.WriteAttributeString("style", string.Format("width: {0}px", availableWidth));
                    {
                        writer.WriteStartElement("table");
                        writer.WriteAttributeString("class", "fm_grid");
                        writer.WriteAttributeString("fm-multiple-insert", "fm-multiple-insert");
                        writer.WriteAttributeString(
                            "fm-errors",
                            string.Format("data.model.{0}.errors", field.FilteredName));
                        {
                            writer.WriteStartElement("tr");
                            {
                                writer.WriteStartElement("td");
                                writer.WriteAttributeString("class", "fm_grid_cell");
                                writer.WriteAttributeString(
                                    "ng-repeat",
                                    string.Format("item in data.model.{0}.items track by $index", field.FilteredName));
                                {
                                    writer.WriteStartElement("div");
                                    writer.WriteAttributeString("ng-switch", "item.model.$type");
                                    {
                                        // For each item, one nested table per insert is written,
                                        // and ng-switch-when shows only the table matching the
                                        // item's type.
                                        foreach (InsertViews insertsView in InsertsViews)
                                        {
                                            writer.WriteStartElement("table");
                                            writer.WriteAttributeString("class", "fm_grid");
                                            writer.WriteAttributeString("ng-switch-when", insertsView.Insert.Model.Name);
                                            {
                                                writer.WriteStartElement("tr");
                                                {
                                                    writer.WriteStartElement("td");
                                                    writer.WriteAttributeString("class", "fm_grid_cell");
                                                    writer.WriteAttributeString(
                                                        string.Format("fm-scope{0}", insertsView.Insert.Model.Lid),
                                                        "item");
                                                    // Unlike the Rows layout, the display view is
                                                    // rendered at its own Width instead of a width
                                                    // derived from availableWidth.
                                                    insertsView.DisplayView.GenerateHtml(
                                                        writer,
                                                        context,
                                                        insertsView.DisplayView,
                                                        insertsView.DisplayView.Width,
                                                        forTouchDevice,
                                                        false,
                                                        false);
                                                }

                                                writer.WriteEndElement();

                                                // Here the edit cell is written only when the
                                                // setting is on and the insert has an edit view, so
                                                // no empty placeholder cell appears. The call passes
                                                // only the list, the index and the edit view's Lid,
                                                // with no title.
                                                if (ShowEditButton && insertsView.EditView != null)
                                                {
                                                    writer.WriteStartElement("td");
                                                    writer.WriteAttributeString("class", "fm_grid_cell");
                                                    writer.WriteAttributeString("style", "padding: 2px;");
                                                    {
                                                        ButtonElement.CreateButton(
                                                            Id,
                                                            writer,
                                                            context,
                                                            buttonWidth,
                                                            forTouchDevice,
                                                            null,
                                                            null,
                                                            PredefinedButtonImage.Edit,
                                                            null,
                                                            ButtonStyle.Button,
                                                            "Editer",
                                                            null,
                                                            string.Format(
                                                                "editItem(data.model.{0}.items, $index, {1})",
                                                                field.FilteredName,
                                                                insertsView.EditView.Lid),
                                                            0.5,
                                                            null,
                                                            false);
                                                    }

                                                    writer.WriteEndElement();
                                                }

                                                // The delete prompt is built exactly as in the Rows
                                                // layout, by the same null, empty and quote-escaping
                                                // rules.
                                                if (ShowDeleteButton)
                                                {
                                                    writer.WriteStartElement("td");
                                                    writer.WriteAttributeString("class", "fm_grid_cell");
                                                    writer.WriteAttributeString("style", "padding: 2px;");
                                                    {
                                                        string prompt;

                                                        if (DeletePromptMessage == null || string.IsNullOrEmpty(DeletePromptMessage.French))
                                                        {
                                                            prompt = string.Format(
                                                                "deleteItem(data.model.{0}.items, $index, null)",
                                                                field.FilteredName);
                                                        }
                                                        else
                                                        {
                                                            prompt = string.Format(
                                                                "deleteItem(data.model.{0}.items, $index, '{1}')",
                                                                field.FilteredName,
                                                                DeletePromptMessage.French.Replace("'", "\\'"));
                                                        }

                                                        ButtonElement.CreateButton(
                                                            Id,
                                                            writer,
                                                            context,
                                                            buttonWidth,
                                                            forTouchDevice,
                                                            null,
                                                            null,
                                                            PredefinedButtonImage.Minus,
                                                            null,
                                                            ButtonStyle.Button,
                                                            "Supprimer",
                                                            null,
                                                            prompt,
                                                            0.5,
                                                            null,
                                                            false);
                                                    }

                                                    writer.WriteEndElement();
                                                }
                                            }

                                            // Closes the per-insert row, then the per-insert table
                                            // that carries ng-switch-when.
                                            writer.WriteEndElement();
                                            writer.WriteEndElement();
                                        }
                                    }

                                    // Closes, in order, the switch div, the repeated cell, the
                                    // single row, the grid table and the outer width div.
                                    writer.WriteEndElement();
                                }

                                writer.WriteEndElement();
                            }

                            writer.WriteEndElement();
                        }

                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Builds the printable form from the runtime model rather than from Angular bindings. It
        /// returns null when Value is not a ModelValueSource, the field is null, or the matching
        /// editor is not a MultipleInsertModelFieldEditor. First throws InvalidOperationException
        /// if no editor in model.Fields has this field as its Descriptor.
        /// </summary>
        protected override Forms.Printing.Element InternalGeneratePdf(
            EditionContext editionContext,
            PrintingContext printingContext,
            Common.Model.ModelEditorBase model,
            int availableWidth)
        {
            if (Value is ModelValueSource)
            {
                ModelField field = ((ModelValueSource)Value).Field;

                if (field != null)
                {
                    Common.Model.ModelFieldEditorBase multipleInsertEditor =
                        model.Fields.Where(f => f.Descriptor == field).First();

                    if (multipleInsertEditor is
                        Common.Model.MultipleInsertModelFieldEditor)
                    {
                        List<Forms.Printing.Element> children =
                            new List<Forms.Printing.Element>();

                        // Walks the editor's existing items in order. Each item's descriptor
                        // parent is cast to Insert, which throws if the parent is some other type.
                        foreach (Common.Model.ModelEditorBase item in
                            ((Common.Model.MultipleInsertModelFieldEditor)multipleInsertEditor).InternalItems)
                        {
                            Insert insert = (Insert)item.Descriptor.Parent;

                            // Finds the InsertViews entry for that Insert by reference; First
                            // throws if the item's insert has no configured views.
                            View insertView =
                                InsertsViews.Where(v => v.Insert == insert).First().
                                DisplayView;

                            // Each item is rendered with its own model editor at the full
                            // availableWidth; no width is set aside for buttons in print.
                            children.Add(insertView.GeneratePdf(editionContext, printingContext, item, availableWidth));
                        }

                        // The children go into a Grid built with the one-element array {1d},
                        // wrapped in a Border that applies this element's Margin. With zero items
                        // the grid is still returned, with an empty child list.
                        return new Border(new Grid(new double[] { 1d }, children), Margin);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Constructed only inside the assembly, from the shared entity dictionary and this
        /// element's id; the base class handles both.
        /// </summary>
        internal MultipleInsertStackElement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        /// <summary>
        /// After the base re-parents this element, the delete prompt, when present, is made a child
        /// of this element too.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_DeletePromptMessage != null) m_DeletePromptMessage.SetParent(this);
        }

        /// <summary>
        /// Reads the five settings, using the defaults Rows, true, null, true and false when values
        /// are absent, and only then calls base.ReadData. The prompt is resolved as a
        /// TranslatedString entity through the shared entities dictionary.
        /// </summary>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_DisplayMode = Entity.ReadEnum<MultipleInsertDisplayMode>(this, entities, element, "DisplayMode", MultipleInsertDisplayMode.Rows);
            m_ShowDeleteButton = Entity.ReadBool(this, entities, element, "ShowDeleteButton", true);
            m_DeletePromptMessage = Entity.ReadEntity<TranslatedString>(this, entities, element, "DeletePromptMessage", null);
            m_ShowEditButton = Entity.ReadBool(this, entities, element, "ShowEditButton", true);
            m_AlternateBackgroundColor = Entity.ReadBool(this, entities, element, "AlternateBackgroundColor", false);
            base.ReadData(entities, element);
        }
        /// <summary>
        /// Only Rows is tested in GenerateHtmlContent; every other value falls through to the
        /// stacked layout.
        /// </summary>
        public MultipleInsertDisplayMode DisplayMode
        {
            get
            {
                return m_DisplayMode;
            }
            set
            {
                m_DisplayMode = value;
            }
        }
        public bool ShowDeleteButton
        {
            get
            {
                return m_ShowDeleteButton;
            }
            set
            {
                m_ShowDeleteButton = value;
            }
        }
        /// <summary>
        /// Changing this through the setter does not call SetParent on the new value; only
        /// SetParent on this element re-parents the prompt.
        /// </summary>
        public TranslatedString DeletePromptMessage
        {
            get
            {
                return m_DeletePromptMessage;
            }
            set
            {
                m_DeletePromptMessage = value;
            }
        }
        public bool ShowEditButton
        {
            get
            {
                return m_ShowEditButton;
            }
            set
            {
                m_ShowEditButton = value;
            }
        }
        public bool AlternateBackgroundColor
        {
            get
            {
                return m_AlternateBackgroundColor;
            }
            set
            {
                m_AlternateBackgroundColor = value;
            }
        }
        /// <summary>
        /// Each visitor and switch overload dispatches to the overload for this concrete type, so
        /// callers get type-specific handling without casting.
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
        /// <summary>
        /// The switch overloads return whatever the given switch produces for this element.
        /// </summary>
        public override T Accept<T>(IValueSourceElementSwitch<T> s)
        {
            return s.Get(this);
        }
        public override T Accept<T>(IElementSwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
