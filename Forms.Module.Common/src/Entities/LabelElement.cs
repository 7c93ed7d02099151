/*
 * Renders a label whose French rich text is written as raw HTML, optionally followed by a star
 * marking a field as mandatory at save or at validation, and prints that same text for PDF. The
 * responsive and classic HTML differ only in the wrapping tag, label or div, and in the classic
 * div's data-element-id attribute. ReadData loads the settings from XML. Wrap chooses the CSS
 * class in HTML and is passed on to PDF text generation.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Math = System.Math;
using Forms.Printing;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class LabelElement : ContainableElement
    {
        private TranslatedRichText m_RichText;
        private LabelStyle m_Style;
        private LabelPictogram m_Pictogram;
        /// <summary>
        /// When set, this expression adds a custom-tooltip marker to the HTML along with its
        /// Angular string form.
        /// </summary>
        private Expression m_Tooltip;
        private bool m_Wrap;

        /// <summary>
        /// Height is the shared LABEL_HEIGHT constant; the text is not measured.
        /// </summary>
        public override int GetHeight()
        {
            return LABEL_HEIGHT;
        }

        /// <summary>
        /// Responsive views get a label tag; every other view type gets a div.
        /// </summary>
        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            if (view.ViewType == ViewType.Responsive)
            {
                GenerateHtmlLabelResponsive(writer, context, view, availableWidth, forTouchDevice, omitContainer);
            }
            else
            {
                GenerateHtmlLabelClassique(writer, context, view, availableWidth, forTouchDevice, omitContainer);
            }

        }

        private void GenerateHtmlLabelResponsive(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            writer.WriteStartElement("label");
            // With omitContainer set, no width, alignment or tooltip attributes are written, but
            // the class attribute always is. A HorizontalAlignment within HAlign.epsilon of center
            // or right selects that value; no value, or any other value, gives "left".
            if (!omitContainer)
            {
                var hAlignment = "left";
                if (HorizontalAlignment.HasValue)
                {
                    if (Math.Abs(HorizontalAlignment.Value - HAlign.center) <= HAlign.epsilon)
                    {
                        hAlignment = "center";
                    }
                    if (Math.Abs(HorizontalAlignment.Value - HAlign.right) <= HAlign.epsilon)
                    {
                        hAlignment = "right";
                    }
                }

                if (Tooltip != null)
                {
                    writer.WriteAttributeString("fm-custom-tooltip", "fm-custom-tooltip");
                    writer.WriteAttributeString("fm-dynamic-tooltip", Tooltip.GetToStringAngularExpression());
                }

                // The label is fixed to availableWidth in pixels; for example, 200 gives "width:
                // 200px; text-align: left".
                writer.WriteAttributeString("style", string.Format("width: {0}px; text-align: {1}", availableWidth, hAlignment));
            }

            // The class attribute must be written here, before any text, while the writer still
            // accepts attributes.
            if (Wrap)
            {
                writer.WriteAttributeString("class", "fm_wrapping_label");
            }
            else
            {
                writer.WriteAttributeString("class", "fm_label");
            }

            // Writing an empty string moves the writer into element content, so the start tag is
            // closed before raw HTML follows and the element is written with a full end tag even
            // when nothing else is written.
            writer.WriteString(string.Empty);

            // Only the French text is rendered, and it is written unescaped; a null RichText or a
            // null French text writes no text.
            if (RichText != null && RichText.French != null)
            {
                writer.WriteRaw(RichText.French.ToHtml());
            }

            // Mandatory_Save and Mandatory_Validate each add a star span with its own French title
            // and class; any other pictogram adds nothing.
            if (Pictogram == LabelPictogram.Mandatory_Save)
            {
                writer.WriteStartElement("span");
                writer.WriteAttributeString("title", "Champ obligatoire lors de l'enregistrement");
                writer.WriteAttributeString("class", "fm-label-mandatory-save");
                writer.WriteString("*");
                writer.WriteEndElement();
            }
            else
            if (Pictogram == LabelPictogram.Mandatory_Validate)
            {
                writer.WriteStartElement("span");
                writer.WriteAttributeString("title", "Champ obligatoire lors de la validation");
                writer.WriteAttributeString("class", "fm-label-mandatory-validate");
                writer.WriteString("*");
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Same output as the responsive label, but wrapped in a div that always carries the
        /// element id in "N" format (32 hex digits, no hyphens), even when omitContainer is set.
        /// </summary>
        private void GenerateHtmlLabelClassique(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            writer.WriteStartElement("div");
            writer.WriteAttributeString("data-element-id", Id.ToString("N"));
            if (!omitContainer)
            {
                var hAlignment = "left";
                if (HorizontalAlignment.HasValue)
                {
                    if (Math.Abs(HorizontalAlignment.Value - HAlign.center) <= HAlign.epsilon)
                    {
                        hAlignment = "center";
                    }
                    if (Math.Abs(HorizontalAlignment.Value - HAlign.right) <= HAlign.epsilon)
                    {
                        hAlignment = "right";
                    }
                }

                if (Tooltip != null)
                {
                    writer.WriteAttributeString("fm-custom-tooltip", "fm-custom-tooltip");
                    writer.WriteAttributeString("fm-dynamic-tooltip", Tooltip.GetToStringAngularExpression());
                }

                writer.WriteAttributeString("style", string.Format("width: {0}px; text-align: {1}", availableWidth, hAlignment));
            }

            if (Wrap)
            {
                writer.WriteAttributeString("class", "fm_wrapping_label");
            }
            else
            {
                writer.WriteAttributeString("class", "fm_label");
            }

            writer.WriteString(string.Empty);

            if (RichText != null && RichText.French != null)
            {
                writer.WriteRaw(RichText.French.ToHtml());
            }

            if (Pictogram == LabelPictogram.Mandatory_Save)
            {
                writer.WriteStartElement("span");
                writer.WriteAttributeString("title", "Champ obligatoire lors de l'enregistrement");
                writer.WriteAttributeString("class", "fm-label-mandatory-save");
                writer.WriteString("*");
                writer.WriteEndElement();
            }
            else
            if (Pictogram == LabelPictogram.Mandatory_Validate)
            {
                writer.WriteStartElement("span");
                writer.WriteAttributeString("title", "Champ obligatoire lors de la validation");
                writer.WriteAttributeString("class", "fm-label-mandatory-validate");
                writer.WriteString("*");
                writer.WriteEndElement();
            }


            writer.WriteEndElement();
        }

        /// <summary>
        /// Prints only the French rich text, wrapped or not per Wrap; the pictogram and tooltip are
        /// not printed, and a label with no text prints nothing.
        /// </summary>
        protected override Forms.Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, ModelEditorBase model, int availableWidth)
        {
            if (RichText != null && RichText.French != null)
            {
                return RichText.French.ToPdf(printingContext, Wrap);
            }
            else
            {
                return null;
            }
        }

        internal LabelElement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        /// <summary>
        /// Only the non-null child entities, the rich text and the tooltip, are reparented to this
        /// label.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_RichText != null) m_RichText.SetParent(this);
            if (m_Tooltip != null) m_Tooltip.SetParent(this);
        }

        /// <summary>
        /// The fallbacks are no text, Normal style, no pictogram, no tooltip and no wrapping.
        /// </summary>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_RichText = ReadEntity<TranslatedRichText>(this, entities, element, "RichText", null);
            m_Style = ReadEnum<LabelStyle>(this, entities, element, "Style", LabelStyle.Normal);
            m_Pictogram = ReadEnum<LabelPictogram>(this, entities, element, "Pictogram", LabelPictogram.None);
            m_Tooltip = ReadEntity<Expression>(this, entities, element, "Tooltip", null);
            m_Wrap = ReadBool(this, entities, element, "Wrap", false);
            base.ReadData(entities, element);
        }

        public TranslatedRichText RichText { get { return m_RichText; } set { m_RichText = value; } }
        public LabelStyle Style { get { return m_Style; } set { m_Style = value; } }
        public LabelPictogram Pictogram { get { return m_Pictogram; } set { m_Pictogram = value; } }
        public Expression Tooltip { get { return m_Tooltip; } set { m_Tooltip = value; } }
        public bool Wrap { get { return m_Wrap; } set { m_Wrap = value; } }

        /// <summary>
        /// Labels have no preset width, unlike grids and tab sets, which report 400.
        /// </summary>
        public override int? DefaultWidth
        {
            get { return null; }
        }

        /// <summary>
        /// Each Accept overload double-dispatches to the visitor or switch member for LabelElement.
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
