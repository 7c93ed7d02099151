using System;
using System.Collections.Generic;
using System.Linq;
using Forms.Printing;
using Forms.Module.Common.Model;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Renders the entries as tabs through the fm-tabs directive, with an optional summary pane. It
    /// prints each visible entry to PDF as a titled group.
    /// </summary>
    public sealed class MultipleInsertTabsElement : MultipleInsertElement
    {
        private View m_SummaryView;
        private TranslatedString m_SummaryTitle;
        private bool m_ShowDeleteButton;
        private ModelField m_TabSelectedField;
        private Expression m_DeletePromptMessage;
        private bool m_IsExpandable;
        private bool m_IsExpanded;
        private ModelField m_IsExpandedField;
        private MultipleInsertLayoutMode m_LayoutMode;
        private int? m_TabsWidth;

        public override int GetHeight()
        {
            return 0;
        }

        /// <summary>
        /// Same edit-view registration as the stack element, plus the summary view when one is set.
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

            if (SummaryView != null)
            {
                SummaryView.RegisterContext(registrationContext);
            }
        }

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

                writer.WriteStartElement("fm-tabs");
                writer.WriteAttributeString("fm-tabs-orientation", LayoutMode.ToString());
                // When no tab width is set, a null value is passed for the fm-tabs-width
                // attribute.
                writer.WriteAttributeString("fm-tabs-width", this.TabsWidth == null ? null : this.TabsWidth.ToString());
                writer.WriteAttributeString("fm-width", availableWidth.ToString());
                writer.WriteAttributeString(
                    "fm-model",
                    string.Format("data.model.{0}.items", field.FilteredName));
                writer.WriteAttributeString(
                    "fm-custom-errors",
                    string.Format("data.model.{0}.errors", field.FilteredName));

                if (TabSelectedField != null)
                {
                    writer.WriteAttributeString(
                        "fm-tab-selected",
                        string.Format("data.model.{0}.value", TabSelectedField.FilteredName));
                }

                // An expanded field, when set, takes priority over the fixed IsExpanded flag.
                if (IsExpandable)
                {
                    writer.WriteAttributeString(
                        "fm-expandable-tabs",
                        "fm-expandable-tabs");

                    if (IsExpandedField != null)
                    {
                        writer.WriteAttributeString(
                            "fm-expanded-field",
                            string.Format("data.model.{0}.value", IsExpandedField.FilteredName));
                    }
                    else
                    {
                        writer.WriteAttributeString(
                            "fm-expanded",
                            IsExpanded ? "true" : "false");
                    }
                }

                // A summary view without a title gets an empty fm-title. The summary view is
                // generated with the outer view and is 2 pixels narrower than the available width.
                if (this.SummaryView != null && this.SummaryView.Content != null)
                {
                    writer.WriteStartElement("div");
                    writer.WriteAttributeString(
                        "fm-title",
                        this.SummaryTitle?.French);
                    SummaryView.GenerateHtml(writer, context, view, availableWidth - 2, forTouchDevice, false, false);
                    writer.WriteEndElement();
                }

                writer.WriteStartElement("div");

                writer.WriteAttributeString(
                    "ng-repeat",
                    string.Format("item in data.model.{0}.items track by $index", field.FilteredName));

                writer.WriteAttributeString("ng-switch", "item.model.$type");
                // The fm-title and fm-tab-visibility attributes are written empty, as markers on
                // each repeated tab.
                writer.WriteAttributeString("fm-title", "");
                writer.WriteAttributeString("fm-tab-visibility", "");

                if (ShowDeleteButton)
                {
                    // Without a prompt expression, deleteItem gets only two arguments. Otherwise
                    // the prompt is passed as an evaluated Angular expression rather than as a
                    // literal string.
                    if (DeletePromptMessage == null)
                    {
                        writer.WriteAttributeString(
                            "fm-close",
                            string.Format("deleteItem(data.model.{0}.items, $index)", field.FilteredName));
                    }
                    else
                    {
                        writer.WriteAttributeString(
                            "fm-close",
                            string.Format(
                                "deleteItem(data.model.{0}.items, $index, {1})",
                                 field.FilteredName,
                                DeletePromptMessage.GetToStringAngularExpression()));
                    }
                }

                foreach (InsertViews insertsView in InsertsViews)
                {
                    writer.WriteStartElement("div");
                    writer.WriteAttributeString("ng-switch-when", insertsView.Insert.Model.Name);
                    {
                        writer.WriteStartElement("div");
                        writer.WriteAttributeString("fm-item", "fm-item");
                        writer.WriteAttributeString(
                            string.Format("fm-scope{0}", insertsView.Insert.Model.Lid),
                            "item");

                        // In vertical layout the content gets 80% of the width, minus 2. For
                        // example, 500 gives (int)(400.0) - 2 = 398, and horizontal layout gives
                        // 498.
                        insertsView.DisplayView.GenerateHtml(
                            writer,
                            context,
                            insertsView.DisplayView,
                            (int)(LayoutMode == MultipleInsertLayoutMode.Vertical ? availableWidth * 0.8 : availableWidth) - 2,
                            forTouchDevice,
                            false,
                            false);

                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }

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

                        foreach (Common.Model.ModelEditorBase item in
                            ((Common.Model.MultipleInsertModelFieldEditor)multipleInsertEditor).InternalItems)
                        {
                            Insert insert = (Insert)item.Descriptor.Parent;

                            View insertView =
                                InsertsViews.Where(v => v.Insert == insert).First().
                                DisplayView;

                            // A missing or null-valued title prints as an empty string. A missing
                            // or null visibility counts as visible; any other result is cast to
                            // bool and throws if it is not one.
                            string title = "";
                            bool parentVisible = true;

                            if (insert.Title != null)
                            {
                                object tmp = insert.Title.Evaluate(editionContext, item);
                                if (tmp != null)
                                {
                                    title = tmp.ToString();
                                }
                            }

                            if (insert.Visibility != null)
                            {
                                object tmp = insert.Visibility.Evaluate(editionContext, item);
                                if (tmp != null)
                                {
                                    parentVisible = (bool)tmp;
                                }
                            }

                            // Hidden entries are left out of the PDF entirely, whereas the stack
                            // element prints every item.
                            if (parentVisible)
                            {
                                children.Add(PrintingUtils.CreateGroup(
                                    printingContext,
                                    title,
                                    insertView.GeneratePdf(editionContext, printingContext, item, availableWidth),
                                    this.Margin));
                            }
                        }

                        return new Border(new Grid(new double[] { 1d }, children), Margin);
                    }
                }
            }

            return null;
        }

        internal MultipleInsertTabsElement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_SummaryTitle != null) m_SummaryTitle.SetParent(this);
            if (m_DeletePromptMessage != null) m_DeletePromptMessage.SetParent(this);
        }

        /// <summary>
        /// Defaults: horizontal layout, delete button shown, not expandable, expanded when made
        /// expandable, no fixed tab width.
        /// </summary>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_SummaryView = Entity.ReadEntity<View>(this, entities, element, "SummaryView", null);
            m_SummaryTitle = Entity.ReadEntity<TranslatedString>(this, entities, element, "SummaryTitle", null);
            m_ShowDeleteButton = Entity.ReadBool(this, entities, element, "ShowDeleteButton", true);
            m_TabSelectedField = Entity.ReadEntity<ModelField>(this, entities, element, "TabSelectedField", null);
            m_DeletePromptMessage = Entity.ReadEntity<Expression>(this, entities, element, "DeletePromptMessage", null);
            m_IsExpandable = Entity.ReadBool(this, entities, element, "IsExpandable", false);
            m_IsExpanded = Entity.ReadBool(this, entities, element, "IsExpanded", true);
            m_IsExpandedField = Entity.ReadEntity<ModelField>(this, entities, element, "IsExpandedField", null);
            m_LayoutMode = Entity.ReadEnum<MultipleInsertLayoutMode>(this, entities, element, "LayoutMode", MultipleInsertLayoutMode.Horizontal);
            m_TabsWidth = Entity.ReadNullableInt(this, entities, element, "TabsWidth", null);
            base.ReadData(entities, element);
        }
        public View SummaryView
        {
            get
            {
                return m_SummaryView;
            }
            set
            {
                m_SummaryView = value;
            }
        }
        public TranslatedString SummaryTitle
        {
            get
            {
                return m_SummaryTitle;
            }
            set
            {
                m_SummaryTitle = value;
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
        public ModelField TabSelectedField
        {
            get
            {
                return m_TabSelectedField;
            }
            set
            {
                m_TabSelectedField = value;
            }
        }
        public Expression DeletePromptMessage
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
        public bool IsExpandable
        {
            get
            {
                return m_IsExpandable;
            }
            set
            {
                m_IsExpandable = value;
            }
        }
        public bool IsExpanded
        {
            get
            {
                return m_IsExpanded;
            }
            set
            {
                m_IsExpanded = value;
            }
        }
        public ModelField IsExpandedField
        {
            get
            {
                return m_IsExpandedField;
            }
            set
            {
                m_IsExpandedField = value;
            }
        }
        public MultipleInsertLayoutMode LayoutMode
        {
            get
            {
                return m_LayoutMode;
            }
            set
            {
                m_LayoutMode = value;
            }
        }
        public int? TabsWidth
        {
            get
            {
                return m_TabsWidth;
            }
            set
            {
                m_TabsWidth = value;
            }
        }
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
    }
}
