using System;
using System.Collections.Generic;
using System.Xml;
using Math = System.Math;
using Forms.Printing;
using Forms.Module.Contracts;
using Forms.Module.Common.Model;
using Color = Forms.Printing.Color;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Label whose text is a computed expression, evaluated on the client in HTML and on the server
    /// for the PDF.
    /// </summary>
    public sealed class ExpressionLabelElement : ContainableElement
    {
        private Expression m_Text;
        private LabelStyle m_Style;
        private Expression m_Tooltip;
        private bool m_Wrap;

        public override int GetHeight()
        {
            return LABEL_HEIGHT;
        }

        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            // The responsive branch writes a plain label bound to the computed expression.
            if (view.ViewType == ViewType.Responsive)
            {
                var expression = Text.GetToStringAngularExpression();
                writer.WriteStartElement("label");
                writer.WriteAttributeString("ng-bind", expression);
                writer.WriteString(string.Empty);
                writer.WriteEndElement();
            }
            else
            {
                writer.WriteStartElement("fm-expression-label");
                writer.WriteAttributeString("data-element-id", Id.ToString("N"));

                if (Tooltip != null)
                {
                    writer.WriteAttributeString("fm-custom-tooltip", "fm-custom-tooltip");
                    writer.WriteAttributeString("fm-dynamic-tooltip", Tooltip.GetToStringAngularExpression());
                }

                // Unlike in LabelElement, the tooltip is written even when omitContainer is set.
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

                    writer.WriteAttributeString("style", string.Format("width: {0}px; text-align: {1}; display : block;", availableWidth, hAlignment));
                }


                // Any style not listed writes no class attribute.
                switch (Style)
                {
                    case LabelStyle.Normal:
                        writer.WriteAttributeString("class", "fm_wrapping_label fm_label_normal");
                        break;
                    case LabelStyle.Important:
                        writer.WriteAttributeString("class", "fm_wrapping_label fm_label_important");
                        break;
                    case LabelStyle.Comment:
                        writer.WriteAttributeString("class", "fm_wrapping_label fm_label_comment");
                        break;
                    case LabelStyle.NormalLight:
                        writer.WriteAttributeString("class", "fm_wrapping_label fm_label_normal_light");
                        break;
                    case LabelStyle.ImportantLight:
                        writer.WriteAttributeString("class", "fm_wrapping_label fm_label_important_light");
                        break;
                    case LabelStyle.CommentLight:
                        writer.WriteAttributeString("class", "fm_wrapping_label fm_label_comment_light");
                        break;
                }

                // Without a Text expression no fm-text attribute is written, as in the PDF path.
                if (Text != null)
                {
                    var expression = Text.GetToStringAngularExpression();
                    // String values are passed through fm_string_to_html. Nomenclature items show
                    // their $title. Other types are used as they are.
                    if (Text.Type == ExpressionType.String || Text.Type == ExpressionType.TranslatedString)
                    {
                        expression = "fm_string_to_html(" + expression + ")";
                    }
                    else
                    if (Text.Type == ExpressionType.NomenclatureItem)
                    {
                        expression = "fm_string_to_html(" + expression + ".$title)";
                    }
                    writer.WriteAttributeString("fm-text", expression);
                }

                writer.WriteString(string.Empty);
                writer.WriteEndElement();
            }

        }

        protected override Forms.Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, ModelEditorBase model, int availableWidth)
        {
            if (Text != null)
            {
                var text = string.Empty;

                var result = Text.Evaluate(editionContext, model);
                if (result != null)
                {
                    if (result is DateTime)
                    {
                        var date = (DateTime)result;
                        // A date with no time part prints as a short date. Otherwise it prints as
                        // date and time, in the current culture.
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
                        text = result.ToString();
                    }
                }

                // Empty or whitespace-only results print nothing.
                if (!string.IsNullOrWhiteSpace(text))
                {
                    return printingContext.CreateLabel(text, Wrap, Style);
                }
            }

            return null;
        }

        internal ExpressionLabelElement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_Text != null) m_Text.SetParent(this);
            if (m_Tooltip != null) m_Tooltip.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Text = ReadEntity<Expression>(this, entities, element, "Text", null);
            m_Style = ReadEnum<LabelStyle>(this, entities, element, "Style", LabelStyle.Normal);
            m_Tooltip = ReadEntity<Expression>(this, entities, element, "Tooltip", null);
            m_Wrap = ReadBool(this, entities, element, "Wrap", false);
            base.ReadData(entities, element);
        }

        public Expression Text { get { return m_Text; } set { m_Text = value; } }
        public LabelStyle Style { get { return m_Style; } set { m_Style = value; } }
        public Expression Tooltip { get { return m_Tooltip; } set { m_Tooltip = value; } }
        public bool Wrap { get { return m_Wrap; } set { m_Wrap = value; } }

        public override int? DefaultWidth
        {
            get { return null; }
        }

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
