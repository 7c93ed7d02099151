using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;
using Forms.Module.Contracts;
using Forms.Printing;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente un élément permettant d'afficher un texte dans une bulle d'aide.
    /// </summary>
    public sealed class TooltipElement : ContainableElement
    {
        TranslatedRichText m_TooltipRichText;
        Expression m_ExpressionText;
        TooltipPosition m_Position;

        /// <summary>
        /// Obtient ou définit le texte affiché dans l'infobulle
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
        /// Obtient ou définit le texte affiché dans l'infobulle
        /// Cette propriété est prioritaire sur la propriété "TooltipRichText"
        /// </summary>
        public Expression ExpressionText
        {
            get
            {
                return m_ExpressionText;
            }
            set
            {
                m_ExpressionText = value;
            }
        }
        /// <summary>
        /// Obtient ou définit la position de l'infobulle par rapport à ses éléments adjacents
        /// </summary>
        public TooltipPosition Position
        {
            get
            {
                return m_Position;
            }
            set
            {
                m_Position = value;
            }
        }

        /// <summary>
        /// Retourne la hauteur de l'élément
        /// </summary>
        public override int GetHeight()
        {
            return TOOLTIP_HEIGHT;
        }

        /// <summary>
        /// Writes the fm-tooltip tag. An expression takes precedence over the rich text. With
        /// neither, only the position is written and the tooltip has no content.
        /// </summary>
        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            writer.WriteStartElement("fm-tooltip");
            writer.WriteAttributeString("data-element-id", Id.ToString("N"));

            if (ExpressionText != null)
            {
                // String and translated-string results are wrapped in fm_string_to_html on the
                // client, as for dynamic button captions.
                var angularExpression = ExpressionText.GetToStringAngularExpression();
                if (ExpressionText.Type == ExpressionType.String || ExpressionText.Type == ExpressionType.TranslatedString)
                {
                    angularExpression = "fm_string_to_html(" + angularExpression + ")";
                }
                // The dynamic form goes in fm-dynamic-label and the static HTML in fm-label, so
                // the front end can tell an expression from literal markup.
                writer.WriteAttributeString("fm-dynamic-label", angularExpression);
            }
            else if (TooltipRichText != null && TooltipRichText.French != null)
            {
                writer.WriteAttributeString("fm-label", TooltipRichText.French.ToHtml());
            }

            // The position is written by enum name. Bottom is the default when the XML does not
            // specify one.
            writer.WriteAttributeString("fm-position", Position.ToString());

            writer.WriteEndElement();
        }

        /// <summary>
        /// Retourne la valeur par défaut de la largeur de l'élement. (16)
        /// </summary>
        public override int? DefaultWidth
        {
            get
            {
                return 16;
            }
        }
        
        /// <summary>
        /// Non implémenté
        /// </summary>
        protected override Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, Common.Model.ModelEditorBase model, int availableWidth)
        {
            return null;
        }

        #region implementation

        internal TooltipElement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            // Only the text children are attached to this element. The position is a plain enum
            // value.
            if (m_TooltipRichText != null) m_TooltipRichText.SetParent(this);
            if (m_ExpressionText != null) m_ExpressionText.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_TooltipRichText = ReadEntity<TranslatedRichText>(entities, element, "TooltipRichText", null);
            m_ExpressionText = ReadEntity<Expression>(entities, element, "ExpressionText", null);
            m_Position = ReadEnum<TooltipPosition>(entities, element, "Position", TooltipPosition.Bottom);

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
