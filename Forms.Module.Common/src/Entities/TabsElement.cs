/*
 * Renders a tab set as an fm-tabs element with one titled panel per tab, binding the selected tab
 * and, optionally, the expanded state to model fields. For PDF, each tab with content is printed
 * as a titled group, and the groups are stacked in a one-column grid. Tab titles always use the
 * French text. ReadData loads the tabs and settings; SetParent then reparents each tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class TabsElement : ContainableElement
    {
        private TabElement[] m_Tabs;
        /// <summary>
        /// When set, the selected tab is bound to this field as
        /// "data.model.&lt;FilteredName&gt;.value".
        /// </summary>
        private ModelField m_TabSelectedField;
        private bool m_IsExpandable;

        /// <summary>
        /// Static initial expanded state, used only when the tabs are expandable and no
        /// IsExpandedField is set; it falls back to true.
        /// </summary>
        private bool m_IsExpanded;
        private ModelField m_IsExpandedField;

        public override int GetHeight()
        {
            return 0;
        }

        /// <summary>
        /// The tab set registers nothing itself; registration is passed only to tabs that have
        /// content.
        /// </summary>
        public override void RegisterContext(RegistrationContext registrationContext)
        {
            foreach (var tab in Tabs)
            {
                if (tab.Content != null)
                {
                    tab.Content.RegisterContext(registrationContext);
                }
            }
        }

        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            writer.WriteStartElement("fm-tabs");
            writer.WriteAttributeString("fm-width", availableWidth.ToString());
            if (TabSelectedField != null)
            {
                writer.WriteAttributeString("fm-tab-selected", string.Format("data.model.{0}.value", TabSelectedField.FilteredName));
            }

            // A bound expanded field takes precedence over the static IsExpanded flag;
            // non-expandable tabs write neither attribute.
            if (IsExpandable)
            {
                writer.WriteAttributeString("fm-expandable-tabs", "fm-expandable-tabs");
                if (IsExpandedField != null)
                {
                    writer.WriteAttributeString("fm-expanded-field", string.Format("data.model.{0}.value", IsExpandedField.FilteredName));
                }
                else
                {
                    writer.WriteAttributeString("fm-expanded", IsExpanded ? "true" : "false");
                }
            }

            foreach (var tab in Tabs)
            {
                writer.WriteStartElement("div");
                writer.WriteAttributeString("fm-title", tab.Title.French);
                // A click handler is written only when OnClick and its Function are both set.
                if (tab.OnClick != null && tab.OnClick.Function != null)
                {
                    writer.WriteAttributeString("fm-on-click", tab.OnClick.GetJavascriptFunctionDeclaration());
                }

                writer.WriteStartElement("div");
                writer.WriteAttributeString("fm-tab-item", "fm-tab-item");
                // Hidden tabs are still rendered; visibility is left to the ng-show expression on
                // the client.
                if (tab.Visibility != null)
                {
                    writer.WriteAttributeString("ng-show", tab.Visibility.GetAngularExpression());
                }
                if (tab.Content != null)
                {
                    // Tab content is two pixels narrower than the tab set: 400 gives 398.
                    tab.Content.GenerateHtml(writer, context, view, availableWidth - 2, forTouchDevice, false, false);
                }
                // Closes the tab-item div, then the titled tab div.
                writer.WriteEndElement();
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Tabs without content are skipped. Each group's content gets the full availableWidth, and
        /// a single column of weight 1.0 stacks the groups one per row. The null arguments match
        /// GridElement's unbordered case: no backgrounds, lines or line colour.
        /// </summary>
        protected override Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, Common.Model.ModelEditorBase model, int availableWidth)
        {
            return new Printing.Grid(new double[] { 1.0 },
                Tabs.Where(t => t.Content != null)
                    .Select(t => PrintingUtils.CreateGroup(printingContext, t.Title.French, t.Content.GeneratePdf(editionContext, printingContext, model, availableWidth), 0)), null, null, null);
        }

        internal TabsElement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // m_Tabs must already be set, by ReadData or the setter, before this loop runs.
            foreach (var tab in m_Tabs) tab.SetParent(this);
        }

        /// <summary>
        /// Missing values fall back to no tabs, no bound fields, not expandable, and expanded.
        /// </summary>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Tabs = ReadEntities<TabElement>(this, entities, element, "Tabs", new TabElement[] { });
            m_TabSelectedField = ReadEntity<ModelField>(this, entities, element, "TabSelectedField", null);
            m_IsExpandable = ReadBool(this, entities, element, "IsExpandable", false);
            m_IsExpanded = ReadBool(this, entities, element, "IsExpanded", true);
            m_IsExpandedField = ReadEntity<ModelField>(this, entities, element, "IsExpandedField", null);
            base.ReadData(entities, element);
        }

        public TabElement[] Tabs { get { return m_Tabs; } set { m_Tabs = value; } }
        public ModelField TabSelectedField { get { return m_TabSelectedField; } set { m_TabSelectedField = value; } }
        public bool IsExpandable { get { return m_IsExpandable; } set { m_IsExpandable = value; } }
        public bool IsExpanded { get { return m_IsExpanded; } set { m_IsExpanded = value; } }
        public ModelField IsExpandedField { get { return m_IsExpandedField; } set { m_IsExpandedField = value; } }

        /// <summary>
        /// A tab set gets a preset width of 400.
        /// </summary>
        public override int? DefaultWidth
        {
            get { return 400; }
        }

        /// <summary>
        /// Each Accept overload double-dispatches to the visitor or switch member for TabsElement.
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
