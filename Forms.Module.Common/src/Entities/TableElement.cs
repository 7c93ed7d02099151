/*
 * Describes a table form element. Its title and optional height are read from the entity XML. It
 * renders as an fm-table tag whose attributes carry the element id, the available width and the
 * height, plus binding expressions for a field's value and errors when the value is bound to a
 * model field. The PDF path returns null instead of a printed element.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Forms.Printing;

using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class TableElement : SingleValueSourceElement
    {
        private ValueSource m_Title;
        private Int32? m_Height;
        
        /// <summary>
        /// A null Height gives 0, so callers always get a number even when no height is set.
        /// </summary>
        public override int GetHeight()
        {
            return Height ?? 0;
        }

        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            writer.WriteStartElement("fm-table");
            
            writer.WriteAttributeString("id", "tableFormulaire");
            // The "N" format writes the Guid as 32 hex digits without hyphens.
            writer.WriteAttributeString("data-element-id", Id.ToString("N"));
            writer.WriteAttributeString("fm-width", availableWidth.ToString());
            writer.WriteAttributeString("fm-height", Height.ToString());
            
            // Only a value bound to a model field gets model and error bindings. For a field whose
            // FilteredName is "rows", the attributes read data.model.rows.value and
            // data.model.rows.errors. The readonly marker is also written only inside this branch.
            if (Value is ModelValueSource)
            {
                var fieldModel = ((ModelValueSource) Value).Field;

                writer.WriteAttributeString("fm-model", string.Format("data.model.{0}.value", fieldModel.FilteredName));
                writer.WriteAttributeString("fm-custom-errors", string.Format("data.model.{0}.errors", fieldModel.FilteredName));

                if (context.Readonly)
                {
                    writer.WriteAttributeString("fm-readonly", "fm-readonly");
                }
            }

            writer.WriteEndElement();
        }

        protected override Forms.Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, ModelEditorBase model, int availableWidth)
        {
            return null;
        }
        
        internal TableElement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        /// <summary>
        /// The base parent is set first, then the title value source, if present, gets this table
        /// as its parent.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            if (m_Title != null) m_Title.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Null and 150 are passed as the defaults for the title and the nullable height; the
            // base class reads its own data after these two fields.
            m_Title = ReadEntity(this, entities, element, "Title", (ValueSource)null);
            m_Height = ReadNullableInt(this, entities, element, "Height", 150);

            base.ReadData(entities, element);
        }

        public ValueSource Title { get { return m_Title; } set { m_Title = value; } }
        public Int32? Height { get { return m_Height; } set { m_Height = value; } }

        public override int? DefaultWidth
        {
            get { return 400;}
        }

        /// <summary>
        /// Each Accept overload calls the visitor or switch member for TableElement, giving double
        /// dispatch on the concrete type.
        /// </summary>
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }

        public override T Accept<T>(IEntitySwitch<T> s) { return s.Get(this); }
        public override void Accept(IValueSourceElementVisitor visitor) { visitor.Visit(this); }

        public override void Accept(IElementVisitor visitor) { visitor.Visit(this); }

        public override T Accept<T>(IValueSourceElementSwitch<T> s) { return s.Get(this); }

        public override T Accept<T>(IElementSwitch<T> s) { return s.Get(this); }
    }
}
