/*
 * Describes a radio-button group bound to a nomenclature (a list of selectable items) model field.
 * It is loaded from XML, emitted as an fm-radio-group tag for the web editor and printed as a
 * label holding the selected item's title. ReadData loads the layout options, expressions and
 * selection handler; SetParent links the child entities to this element. RegisterContext hands the
 * optional filter expression to the registration context. GenerateHtmlContent later refers to that
 * filter by its Lid inside the options expression. Output is produced only when m_Value is a
 * ModelValueSource. HTML further requires a NomenclatureModelField, while PDF accepts any non-null
 * field.
 */
using System.Linq;
using System.Xml;
using Forms.Module.Common.Model;
using Forms.Module.Contracts;
using Forms.Printing;

namespace Forms.Module.Common.Entities
{
    public sealed class RadioGroupElement : SingleValueSourceElement
    {
        /// <summary>
        /// Written as fm-columns. ReadData gives it a default of 1.
        /// </summary>
        private int m_Columns;
        private FunctionCall m_OnItemSelected;
        private RadioGroupDisplayMode m_DisplayMode;
        /// <summary>
        /// Written as fm-items-are-stretched="true" only when set; a false value omits the
        /// attribute.
        /// </summary>
        private bool m_ItemsAreStretched;
        /// <summary>
        /// Like ItemsAreStretched, this emits its attribute only when true. Both default to true in
        /// ReadData.
        /// </summary>
        private bool m_ItemsAreLabelled;
        /// <summary>
        /// Selects one of six fm-label-class CSS class names in GenerateHtmlContent.
        /// </summary>
        private LabelStyle m_Style;
        private Expression m_IsEnable;
        /// <summary>
        /// Optional filter expression. When set, it is registered in RegisterContext and wraps the
        /// options list in fm_preparenomenclature.
        /// </summary>
        private Expression m_Filter;
        private bool m_VerticalSeparator;

        /// <summary>
        /// Optional expression whose Angular form is passed to fm_preparesousnomenclature to narrow
        /// the item list by a parent item.
        /// </summary>
        private Expression m_ParentNomenclatureItem;

        public override int GetHeight()
        {
            // The height is fixed at 0 here, whatever the number of items or columns.
            return 0;
        }

        public override void RegisterContext(RegistrationContext registrationContext)
        {
            // Nothing is registered without a filter. With one, the registration context receives
            // the same Expression instance that GenerateHtmlContent names as Filter_ followed by
            // its Lid.
            if (m_Filter != null)
            {
                registrationContext.AddFilter(m_Filter);
            }
        }

        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            if (m_Value is ModelValueSource)
            {
                ModelValueSource value = (ModelValueSource)m_Value;
                // Fields that are not nomenclature fields produce no HTML at all, not even an
                // empty tag.
                NomenclatureModelField field = value.Field as NomenclatureModelField; 

                if (field != null)
                {
                    writer.WriteStartElement("fm-radio-group");
                    writer.WriteAttributeString("data-element-id", Id.ToString("N"));
                    writer.WriteAttributeString("fm-model", string.Format("data.model.{0}.value", field.FilteredName));
                    writer.WriteAttributeString("fm-custom-errors", string.Format("data.model.{0}.errors", field.FilteredName));
                    // Both Guids use the "N" format: 32 hex digits without hyphens.
                    writer.WriteAttributeString("fm-nomenclature-id", field.NomenclatureId.ToString("N"));

                    // Unlike the date pickers, computed fields are not forced read-only here; only
                    // the context flag matters.
                    if (context.Readonly)
                    {
                        writer.WriteAttributeString("fm-readonly", "fm-readonly");
                    }

                    // The options expression is built in layers. With nomenclature id X, it starts
                    // as nomenclatures.X.items. A parent item expression P makes it
                    // fm_preparesousnomenclature(nomenclatures.X.items, P). A filter with Lid 7
                    // then makes it fm_preparenomenclature(<previous>, Filter_7).
                    string nomenclatures = string.Format("nomenclatures.{0:N}.items", field.Nomenclature.Id);
                    if (m_ParentNomenclatureItem != null)
                    {
                        // The string from the previous line is inserted as is, and the parent
                        // expression is inserted as its Angular form.
                        nomenclatures = string.Format("fm_preparesousnomenclature({0:N}, {1})", nomenclatures, m_ParentNomenclatureItem.GetAngularExpression());
                    }
                    if (m_Filter == null)
                    {
                        writer.WriteAttributeString("fm-options", nomenclatures);
                    }
                    else
                    {
                        // The filter is referenced by name through its Lid. The matching
                        // registration happens in RegisterContext.
                        writer.WriteAttributeString("fm-options", string.Format("fm_preparenomenclature({0}, Filter_{1})", nomenclatures, m_Filter.Lid));
                    }

                    writer.WriteAttributeString("fm-columns", m_Columns.ToString());
                    // The enum is written by its name through ToString. The default from ReadData
                    // is TopToBottom.
                    writer.WriteAttributeString("fm-display-mode", m_DisplayMode.ToString());
                    // Width is passed as supplied by the caller, in the same units as
                    // availableWidth.
                    writer.WriteAttributeString("fm-width", availableWidth.ToString());

                    if (m_ItemsAreLabelled)
                    {
                        writer.WriteAttributeString("fm-items-are-labelled", "true");
                    }
                   
                    if (m_ItemsAreStretched)
                    {
                        writer.WriteAttributeString("fm-items-are-stretched", "true");
                    }

                    if (m_IsEnable != null)
                    {
                        // This attribute is named fm-is-enable, whereas the date and month pickers
                        // use fm-enable.
                        writer.WriteAttributeString("fm-is-enable", m_IsEnable.GetAngularExpression());
                    }

                    if (m_VerticalSeparator)
                    {
                        writer.WriteAttributeString("fm-vertical-separator", "true");
                    }

                    // A selection handler is written as fm-change only when it has a target
                    // Function.
                    if (m_OnItemSelected != null && m_OnItemSelected.Function != null)
                    {
                        writer.WriteAttributeString("fm-change", m_OnItemSelected.GetJavascriptFunctionDeclaration());
                    }

                    // Any LabelStyle value not listed writes no fm-label-class attribute.
                    switch (m_Style)
                    {
                        case LabelStyle.Normal:
                            writer.WriteAttributeString("fm-label-class", "fm_label_normal");
                            break;
                        case LabelStyle.Important:
                            writer.WriteAttributeString("fm-label-class", "fm_label_important");
                            break;
                        case LabelStyle.Comment:
                            writer.WriteAttributeString("fm-label-class", "fm_label_comment");
                            break;
                        case LabelStyle.NormalLight:
                            writer.WriteAttributeString("fm-label-class", "fm_label_normal_light");
                            break;
                        case LabelStyle.ImportantLight:
                            writer.WriteAttributeString("fm-label-class", "fm_label_important_light");
                            break;
                        case LabelStyle.CommentLight:
                            writer.WriteAttributeString("fm-label-class", "fm_label_comment_light");
                            break; 
                    }

                    // Margins are written only when the caller does not omit the container. By
                    // default the left margin is 0px and the right is auto.
                    if (!omitContainer) {
                        string lmargin = "0px";
                        string rmargin = "auto";

                        if (HorizontalAlignment.HasValue)
                        {
                            // Alignment is compared within HAlign.epsilon, not exactly. A value
                            // within epsilon of HAlign.center gives auto on both sides.
                            if (System.Math.Abs(HorizontalAlignment.Value - HAlign.center) <= HAlign.epsilon)
                            {
                                lmargin = "auto";
                                rmargin = "auto";
                            }

                            // This check runs after the center check and is independent of it. A
                            // value near HAlign.right gives auto left and 0px right. Any other
                            // value keeps the 0px/auto default.
                            if (System.Math.Abs(HorizontalAlignment.Value - HAlign.right) <= HAlign.epsilon)
                            {
                                lmargin = "auto";
                                rmargin = "0px";
                            }
                        }

                        writer.WriteAttributeString("fm-lmargin", lmargin);
                        writer.WriteAttributeString("fm-rmargin", rmargin);
                    }

                    writer.WriteEndElement();
                }
            }
        }
        
        protected override Forms.Printing.Element InternalGeneratePdf(EditionContext editionContext, 
            PrintingContext printingContext, 
            Forms.Module.Common.Model.ModelEditorBase model,
            int availableWidth)
        {
            if (m_Value is ModelValueSource)
            {
                ModelValueSource value = (ModelValueSource)m_Value;
                ModelField field = value.Field;
                
                if (field != null)
                {
                    // First throws when no editor in model.Fields has this field as its
                    // Descriptor. The editor is kept as the base type and tested below.
                    Forms.Module.Common.Model.ModelFieldEditorBase fieldEditor =
                    model.Fields
                        .Where(f => f.Descriptor == field)
                        .First();
                    string caption = "";
                    // Only a nomenclature editor with a selected item supplies a caption. Anything
                    // else prints an empty label.
                    if (fieldEditor is Forms.Module.Common.Model.NomenclatureModelFieldEditor)
                    {
                        Common.Nomenclature.NomenclatureItemBase itemValue =
                        ((Forms.Module.Common.Model.NomenclatureModelFieldEditor)fieldEditor).Value;
                        if (itemValue != null)
                        {
                            caption = itemValue.Title;
                        }
                    }

                    // Title may be null, so the coalesce guarantees a non-null caption.
                    return printingContext.CreateLabel(caption ?? string.Empty, null, Theme.InputBackgroundColor, 
                        false, false, true);
                }
            }

            // Null is returned, and nothing is printed, when the value source is not model-backed
            // or has no field.
            return null;
        }

        internal RadioGroupElement(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            // The base parent is set first, then each of the four optional child entities is
            // attached to this element.
            base.SetParent(parent);
            if (m_OnItemSelected != null) m_OnItemSelected.SetParent(this);
            if (m_IsEnable != null) m_IsEnable.SetParent(this);
            if (m_Filter != null) m_Filter.SetParent(this);
            if (m_ParentNomenclatureItem != null) m_ParentNomenclatureItem.SetParent(this);
        }

        internal override void ReadData(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            // Defaults passed here are Columns 1, DisplayMode TopToBottom, stretched and labelled
            // true, Style Normal, VerticalSeparator false, and null for every entity reference.
            // Element fields are read before base.ReadData.
            m_Columns = ReadInt(this, entities, element, "Columns", 1);
            m_OnItemSelected = ReadEntity<FunctionCall>(this, entities, element, "OnItemSelected", null);
            m_DisplayMode = ReadEnum<RadioGroupDisplayMode>(this, entities, element, "DisplayMode", RadioGroupDisplayMode.TopToBottom);
            m_ItemsAreStretched = ReadBool(this, entities, element, "ItemsAreStretched", true);
            m_ItemsAreLabelled = ReadBool(this, entities, element, "ItemsAreLabelled", true);
            m_Style = ReadEnum<LabelStyle>(this, entities, element, "Style", LabelStyle.Normal);
            m_IsEnable = ReadEntity<Expression>(this, entities, element, "IsEnable", null);
            m_Filter = ReadEntity<Expression>(this, entities, element, "Filter", null);
            m_VerticalSeparator = ReadBool(this, entities, element, "VerticalSeparator", false);
            m_ParentNomenclatureItem = ReadEntity<Expression>(this, entities, element, "ParentNomenclatureItem", null);
            base.ReadData(entities, element);
        }

        public int Columns
        {
            get { return m_Columns; }
            set { m_Columns = value; }
        }

        public FunctionCall OnItemSelected
        {
            get { return m_OnItemSelected; }
            set { m_OnItemSelected = value; }
        }

        public RadioGroupDisplayMode DisplayMode
        {
            get { return m_DisplayMode; }
            set { m_DisplayMode = value; }
        }

        public bool ItemsAreStretched
        {
            get { return m_ItemsAreStretched; }
            set { m_ItemsAreStretched = value; }
        }

        public bool ItemsAreLabelled
        {
            get { return m_ItemsAreLabelled; }
            set { m_ItemsAreLabelled = value; }
        }

        public LabelStyle Style
        {
            get { return m_Style; }
            set { m_Style = value; }
        }

        public Expression IsEnable
        {
            get { return m_IsEnable; }
            set { m_IsEnable = value; }
        }

        public Expression Filter
        {
            get { return m_Filter; }
            set { m_Filter = value; }
        }

        public bool VerticalSeparator
        {
            get { return m_VerticalSeparator; }
            set { m_VerticalSeparator = value; }
        }

        public Expression ParentNomenclatureItem
        {
            get { return m_ParentNomenclatureItem; }
            set { m_ParentNomenclatureItem =value; }
        }

        public override int? DefaultWidth 
        {
            get
            {
                // Null means this element supplies no default width of its own, unlike the
                // pickers' fixed 100.
                return null;
            }
        }

        /// <summary>
        /// Each Accept overload hands this concrete type back, so visitors and switches reach their
        /// RadioGroupElement case.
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
    }
}
