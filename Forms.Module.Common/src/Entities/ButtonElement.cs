using System;
using System.Collections.Generic;
using Forms.Module.Common.Model;
using System.Xml;
using Forms.Printing;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente un bouton. Un texte ou une image peuvent être affichés sur le bouton.
    /// Elle permet à l'utilisateur de lancer une action ainsi que de changer le théme du bouton.
    /// </summary>
    public sealed class ButtonElement : ContainableElement
    {
        TranslatedString m_Label;
        Expression m_ExpressionLabel;

        Image m_Image;
        PredefinedButtonImage m_PredefinedImage;

        Expression m_IsClickable;
        FunctionCall m_OnClick;

        TranslatedRichText m_TooltipRichText;
        Expression m_TooltipExpression;
        ButtonStyle m_Style;

        bool m_AlwaysClickable;

        bool m_ShowAtPrinting;

        #region Properties

        /// <summary>
        /// Obtient ou définit le texte affiché sur le bouton
        /// </summary>
        public TranslatedString Label
        {
            get
            {
                return m_Label;
            }
            set
            {
                m_Label = value;
            }
        }
        /// <summary>
        /// Obtient ou définit le texte dynamique affiché sur le bouton.
        /// Si une expression est définie pour cette propriété, elle sera prioritaire sur le text statique "Label"
        /// </summary>
        public Expression ExpressionLabel
        {
            get
            {
                return m_ExpressionLabel;
            }
            set
            {
                m_ExpressionLabel = value;
            }
        }

        /// <summary>
        /// Obtient ou définit l'image affichée sur le bouton
        /// </summary>
        public Image Image
        {
            get
            {
                return m_Image;
            }
            set
            {
                m_Image = value;
            }
        }
        /// <summary>
        /// Obtient ou définit l'image prédéfinie affichée sur le bouton
        /// </summary>
        public PredefinedButtonImage PredefinedImage
        {
            get
            {
                return m_PredefinedImage;
            }
            set
            {
                m_PredefinedImage = value;
            }
        }

        /// <summary>
        /// Obtient ou définit l'expression utilisée pour rendre le bouton cliquable ou non.
        /// Cette propriété est prise en compte si la valeur de la propriété "AlwaysClickable" est à false.
        /// </summary>
        public Expression IsClickable
        {
            get
            {
                return m_IsClickable;
            }
            set
            {
                m_IsClickable = value;
            }
        }
        /// <summary>
        /// Obtient ou définit la fonction exécutée lors d'un clic utilisateur sur le bouton
        /// </summary>
        public FunctionCall OnClick
        {
            get
            {
                return m_OnClick;
            }
            set
            {
                m_OnClick = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le texte affiché dans l'infobulle du bouton
        /// </summary>
        public TranslatedRichText TooltipRichText
        {
            get
            {
                return m_TooltipRichText;
            }
            set
            {
                m_TooltipRichText = value;
            }
        }
        /// <summary>
        /// Obtient ou définit le texte affiché dans l'infobulle du bouton
        /// Cette propriété est prioritaire sur la propriété "TooltipRichText"
        /// </summary>
        public Expression TooltipExpression
        {
            get
            {
                return m_TooltipExpression;
            }
            set
            {
                m_TooltipExpression = value;
            }
        }
        /// <summary>
        /// Obtient ou définit le theme du bouton
        /// </summary>
        public ButtonStyle Style
        {
            get
            {
                return m_Style;
            }
            set
            {
                m_Style = value;
            }
        }

        /// <summary>
        /// Obtient ou définit si le bouton doit être cliquable en permanence ou si il doit être paramétrable par l'expression de la propriété "IsClickable".
        /// Si la valeur est à false, l'expression sera prise en compte.
        /// </summary>
        public bool AlwaysClickable
        {
            get
            {
                return m_AlwaysClickable;
            }
            set
            {
                m_AlwaysClickable = value;
            }
        }

        /// <summary>
        /// Obtient ou définit si le texte de l'élement doit être affiché à l'impression ou non.
        /// </summary>
        public bool ShowAtPrinting
        {
            get
            {
                return m_ShowAtPrinting;
            }
            set
            {
                m_ShowAtPrinting = value;
            }
        }
        #endregion
        /// <summary>
        /// Retourne la hauteur de l'élément.
        /// </summary>
        public override int GetHeight()
        {
            return BUTTON_HEIGHT;
        }

        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            // Reduces the element's settings to plain values for CreateButton. The tooltip is
            // passed as HTML only when a French rich text exists. The click handler is passed only
            // when a function is bound. Otherwise both arrive as null and their attributes are
            // omitted.
            CreateButton(Id, writer, context, availableWidth, forTouchDevice, Label != null ? Label.French : null, ExpressionLabel, PredefinedImage, Image, Style, TooltipRichText != null && TooltipRichText.French != null ?TooltipRichText.French.ToHtml() : null, TooltipExpression, OnClick != null && OnClick.Function != null ? OnClick.GetJavascriptFunctionDeclaration() : null, HorizontalAlignment, IsClickable, AlwaysClickable);
        }

        /// <summary>
        /// Shared builder for the fm-button tag, public and static so other elements can emit a
        /// button without a ButtonElement. Optional arguments default to a plain, centred,
        /// image-less button with no tooltip or handler.
        /// </summary>
        public static void CreateButton(Guid elementId, XmlWriter writer, EditionContext context, int availableWidth, bool forTouchDevice, string staticCaption = null, Expression dynamicCaption = null, PredefinedButtonImage predefinedImage = PredefinedButtonImage.None, Image image = null, ButtonStyle style = ButtonStyle.Button, string tooltip=null, Expression dynamicTooltip = null, string onClick=null, double? horizontalAlignment = 0.5, Expression clickable = null, bool alwaysClickable = false)
        {
            writer.WriteStartElement("fm-button");
            writer.WriteAttributeString("data-element-id", elementId.ToString("N"));

            // tabindex 0 puts the custom tag in the keyboard tab order.
            writer.WriteAttributeString("tabindex", "0");

            // A width of zero or less writes no fm-width, leaving the width to the front end.
            if (availableWidth > 0)
            {
                writer.WriteAttributeString("fm-width", availableWidth.ToString());
            }


            // A dynamic caption takes precedence over the static text. fm-dynamic-label tells the
            // front end whether fm-caption is an Angular expression or literal text.
            if (dynamicCaption != null)
            {
                var angularExpression = dynamicCaption.GetToStringAngularExpression();
                // String and translated-string results go through fm_string_to_html on the client.
                // Other types use their string conversion as is.
                if (dynamicCaption.Type == ExpressionType.String || dynamicCaption.Type == ExpressionType.TranslatedString)
                {
                    angularExpression = "fm_string_to_html(" + angularExpression + ")";
                }
                writer.WriteAttributeString("fm-caption", angularExpression);
                writer.WriteAttributeString("fm-dynamic-label", "true");
            }
            else
            {
                writer.WriteAttributeString("fm-caption", staticCaption);
                writer.WriteAttributeString("fm-dynamic-label", "false");
            }

            writer.WriteAttributeString("fm-style", style.ToString());

            if (clickable != null)
            {
                writer.WriteAttributeString("fm-clickable", clickable.GetAngularExpression());
            }
            // bool.ToString() gives "True"/"False", so it is lower-cased to match JavaScript
            // literals.
            writer.WriteAttributeString("fm-always-clickable", alwaysClickable.ToString().ToLower());
            // Alignment is matched against HAlign.center and HAlign.right within HAlign.epsilon.
            // Any other value, or null, falls back to "left". For example, 0.5 gives "center" when
            // HAlign.center is 0.5.
            string align = "left";
            if (horizontalAlignment.HasValue)
            {
                if (horizontalAlignment.HasValue)
                {
                    if (Math.Abs(horizontalAlignment.Value - HAlign.center) <= HAlign.epsilon)
                    {
                        align = "center";
                    }
                    if (Math.Abs(horizontalAlignment.Value - HAlign.right) <= HAlign.epsilon)
                    {
                        align = "right";
                    }
                }
            }
            writer.WriteAttributeString("fm-alignment", align);
            if (context.Readonly)
            {
                writer.WriteAttributeString("fm-readonly", "fm-readonly");
            }
            if (!string.IsNullOrEmpty(tooltip))
            {
                writer.WriteAttributeString("fm-tooltip", tooltip);
            }
            if (dynamicTooltip != null)
            {
                writer.WriteAttributeString("fm-dynamic-tooltip", dynamicTooltip.GetAngularExpression());
            }
            if (!String.IsNullOrEmpty(onClick))
            {
                writer.WriteAttributeString("fm-on-click", onClick);
            }
            // A predefined image takes precedence over a custom image. The touch-device marker is
            // written only with a predefined image.
            if (predefinedImage != PredefinedButtonImage.None)
            {
                if (forTouchDevice)
                {
                    writer.WriteAttributeString("fm-for-touch-device", "fm-for-touch-device");
                }

                // Each predefined image maps to a CSS class. Delete uses the close icon. An enum
                // value not listed here writes no image attribute.
                switch (predefinedImage)
                {
                    case PredefinedButtonImage.Plus:
                        writer.WriteAttributeString("fm-css-image", "image_plus_png");
                        break;

                    case PredefinedButtonImage.Minus:
                        writer.WriteAttributeString("fm-css-image", "image_minus_png");
                        break;

                    case PredefinedButtonImage.Edit:
                        writer.WriteAttributeString("fm-css-image", "image_edit_png");
                        break;

                    case PredefinedButtonImage.Print:
                        writer.WriteAttributeString("fm-css-image", "image_print_png");
                        break;

                    case PredefinedButtonImage.Delete:
                        writer.WriteAttributeString("fm-css-image", "image_close_png");
                        break;

                    case PredefinedButtonImage.Refresh:
                        writer.WriteAttributeString("fm-css-image", "image_refresh_png");
                        break;

                    case PredefinedButtonImage.Copy:
                        writer.WriteAttributeString("fm-css-image", "image_copy_png");
                        break;
                        
                    case PredefinedButtonImage.Erase:
                        writer.WriteAttributeString("fm-css-image", "image_erase_png");
                        break;
                }
            }
            else if (image != null)
            {
                // A custom image is passed as a resource URL together with its own pixel size.
                writer.WriteAttributeString("fm-custom-image", context.GetResourceUrl(image));
                writer.WriteAttributeString("fm-custom-image-width", image.Width.ToString());
                writer.WriteAttributeString("fm-custom-image-height", image.Height.ToString());
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Retourne la valeur par défaut de la largeur de l'élement. (100)
        /// </summary>
        public override int? DefaultWidth
        {
            get
            {
                return 100;
            }
        }

        /// <summary>
        /// Permet de générer un Element dans un PDF.
        /// </summary>
        protected override Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, Common.Model.ModelEditorBase model, int availableWidth)
        {
            // Prints only the caption, and only when ShowAtPrinting is set. The dynamic caption is
            // evaluated against the model and takes precedence over the static French label.
            if (ShowAtPrinting)
            {
                if (ExpressionLabel != null)
                {
                    var labelString = string.Empty;
                    var sourceValue = ExpressionLabel.Evaluate(editionContext, model);
                    if (sourceValue != null)
                    {
                        if (sourceValue is DateTime)
                        {
                            var dateTimeValue = (DateTime)sourceValue;
                            // A DateTime with no time part prints in the short date pattern ("d").
                            // Otherwise the short date and time pattern ("g") is used, in the
                            // current culture.
                            if (dateTimeValue == dateTimeValue.Date)
                            {
                                labelString = dateTimeValue.ToString("d");
                            }
                            else
                            {
                                labelString = dateTimeValue.ToString("g");
                            }
                        }
                        else
                        {
                            labelString = sourceValue.ToString();
                        }
                    }
                    // A null, empty or blank result prints nothing. This does not fall back to the
                    // static label.
                    if (!string.IsNullOrWhiteSpace(labelString))
                    {
                        return printingContext.CreateLabel(labelString, true, LabelStyle.Normal);
                    }
                }
                else if (Label != null && Label.French != null)
                {
                    return printingContext.CreateLabel(Label.French, true, LabelStyle.Normal);
                }
            }
            return null;
        }

        #region implementation

        internal ButtonElement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            // Child entities read from XML are attached to this button so they know their owner.
            // Each is optional, hence the null checks.
            if (m_Label != null) m_Label.SetParent(this);
            if (m_ExpressionLabel != null) m_ExpressionLabel.SetParent(this);
            if (m_IsClickable != null) m_IsClickable.SetParent(this);
            if (m_OnClick != null) m_OnClick.SetParent(this);
            if (m_TooltipRichText != null) m_TooltipRichText.SetParent(this);
            if (m_TooltipExpression != null) m_TooltipExpression.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // A missing attribute gives null for references, None for the predefined image, Button
            // for the style and false for both flags.
            m_Label = ReadEntity<TranslatedString>(entities, element, "Label", null);
            m_ExpressionLabel = ReadEntity<Expression>(entities, element, "ExpressionLabel", null);

            m_Image = ReadEntity<Image>(entities, element, "Image", null);
            m_PredefinedImage = ReadEnum<PredefinedButtonImage>(entities, element, "PredefinedImage", PredefinedButtonImage.None);

            m_IsClickable = ReadEntity<Expression>(entities, element, "IsClickable", null);
            m_OnClick = ReadEntity<FunctionCall>(entities, element, "OnClick", null);

            m_TooltipRichText = ReadEntity<TranslatedRichText>(entities, element, "TooltipRichText", null);
            m_TooltipExpression = ReadEntity<Expression>(entities, element, "TooltipExpression", null);
            m_Style = ReadEnum<ButtonStyle>(entities, element, "Style", ButtonStyle.Button);
            m_AlwaysClickable = ReadBool(entities, element, "AlwaysClickable", false);

            m_ShowAtPrinting = ReadBool(entities, element, "ShowAtPrinting", false);

            base.ReadData(entities, element);
        }

        #endregion

        #region Visitor

        /// <summary>
        /// Accepte un objet implémentant IEntityVisitor
        /// </summary>
        /// <param name="visitor">Objet demandeur de service</param>
        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Accepte un objet implémentant IEntitySwitch<T>
        /// </summary>
        /// <typeparam name="T">Type de donnée retournée par le convertisseur</typeparam>
        /// <param name="s">Objet demandeur de service</param>
        /// <returns>La donnée retournée par le convertisseur</returns>
        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        /// <summary>
        /// Accepte un objet implémentant IElementVisitor
        /// </summary>
        /// <param name="visitor">Objet demandeur de service</param>
        public override void Accept(IElementVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Accepte un objet implémentant IElementSwitch<T>
        /// </summary>
        /// <typeparam name="T">Type de donnée retournée par le convertisseur</typeparam>
        /// <param name="s">Objet demandeur de service</param>
        /// <returns>La donnée retournée par le convertisseur</returns>
        public override T Accept<T>(IElementSwitch<T> s)
        {
            return s.Get(this);
        }

        #endregion
    }
}
