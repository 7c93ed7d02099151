using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Contracts;
using Forms.Module.Common.Model;
using Forms.Printing;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente un élément de type zone de texte multiligne.
    /// La dimension de la zone est réglable par l'utilisateur.
    /// </summary>
    public sealed class MemoElement : ContainableElement
    {
        FileModuleParameter m_Parameter;
        TranslatedRichText m_TooltipRichText;

        /// <summary>
        /// Obtient ou définit la valeur à afficher dans la zone de texte
        /// </summary>
        public FileModuleParameter Parameter
        {
            get
            {
                return m_Parameter;
            }
            set
            {
                m_Parameter = value;
            }
        }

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
        /// Retourne la hauteur de l'élément
        /// </summary>
        public override int GetHeight()
        {
            return MEMO_HEIGHT;
        }

        /// <summary>
        /// Writes the fm-memo tag. The value binding is carried only by the parameter Id, written
        /// without dashes ("N" format).
        /// </summary>
        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            writer.WriteStartElement("fm-memo");
            writer.WriteAttributeString("data-element-id", Id.ToString("N"));

            // The tooltip attribute appears only when a French rich text is set.
            if (TooltipRichText != null && TooltipRichText.French != null)
            {
                writer.WriteAttributeString("fm-tooltip", TooltipRichText.French.ToHtml());
            }
            // Parameter is required here: a memo read without a "Parameter" attribute holds null,
            // and this line dereferences it.
            writer.WriteAttributeString("fm-parameter", Parameter.Id.ToString("N"));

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

        internal MemoElement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            // Only the tooltip is attached as a child. The parameter is a reference resolved from
            // the entities dictionary.
            if (m_TooltipRichText != null) m_TooltipRichText.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Both references default to null when absent from the XML.
            m_Parameter = ReadEntity<FileModuleParameter>(entities, element, "Parameter", null);
            m_TooltipRichText = ReadEntity<TranslatedRichText>(entities, element, "TooltipRichText", null);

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
