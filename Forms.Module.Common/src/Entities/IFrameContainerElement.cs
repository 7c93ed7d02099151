/*
 * Renders an iframe of configurable height inside a div, tagged with the element's id in a
 * data-element-id attribute and with an empty src. Height is read from the "Height" data when the
 * entity is loaded, defaulting to 150, and GetHeight reports the same value for layout. No PDF
 * content is produced.
 */
using System;
using System.Collections.Generic;
using Forms.Printing;
using Forms.Module.Contracts;
using System.Xml;

namespace Forms.Module.Common.Entities
{
	public sealed class IFrameContainerElement : ContainableElement
	{
        private int m_Height;

        /// <summary>
        /// Specifies an height of the element.
        /// </summary>
        /// <returns>The height of the element.</returns>
        public override int GetHeight()
        {
            return this.Height;
        }

        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            writer.WriteStartElement("div");
            {
                writer.WriteStartElement("iframe");
                {
                    // A width of zero or less omits the attribute, leaving the browser's default
                    // iframe width.
                    if (availableWidth > 0)
                    {
                        writer.WriteAttributeString("width", availableWidth.ToString());
                    }

                    writer.WriteAttributeString("height", this.Height.ToString());
                    // The "N" format writes the Guid as 32 hex digits without hyphens or braces.
                    writer.WriteAttributeString("data-element-id", this.Id.ToString("N"));

                    writer.WriteAttributeString("src", "");

                    // WriteFullEndElement forces explicit </iframe> and </div> tags; an HTML
                    // parser does not close a self-closing iframe, so following markup would be
                    // swallowed as its content.
                    writer.WriteFullEndElement();
                }
                writer.WriteFullEndElement();
            }
        }

        protected override Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, Forms.Module.Common.Model.ModelEditorBase model, int availableWidth)
        {
            return null;
        }

        internal IFrameContainerElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Height is read before the base class reads its own data, with 150 passed to
            // Entity.ReadInt as the default.
            this.m_Height = Entity.ReadInt(this, entities, element, "Height", 150);
            base.ReadData(entities, element);
        }

        #region Properties
        /// <summary>
        /// Setting Height changes both the rendered iframe height and the value GetHeight reports.
        /// </summary>
        public int Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        public override int? DefaultWidth {
            get {
                return 400;
            }
        }

        #endregion

        #region IVisitable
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
        #endregion
    }
}
