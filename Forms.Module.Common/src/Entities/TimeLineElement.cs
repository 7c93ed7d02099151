/*
 * Describes a time-line form element with a plain-text value source, an integer height and a
 * tooltip flag. ReadData loads these from entity XML, and SetParent re-parents the plain-text
 * source to the element. GenerateHtmlContent writes them as attributes of an fm-time-line tag,
 * adding model and error binding expressions only when the value is a model field. The PDF path
 * returns null instead of a printed element.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Forms.Printing;

using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class TimeLineElement : SingleValueSourceElement
    {
        private ValueSource m_PlainTextValue;
        private int m_Height;
        private bool m_ShowTooltips;
        
        /// <summary>
        /// Height cannot be null here, so it is returned as is; it stays 0 until ReadData or the
        /// setter assigns it.
        /// </summary>
        public override int GetHeight()
        {
            return Height;
        }

        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            writer.WriteStartElement("fm-time-line");
            
            writer.WriteAttributeString("id", "timeLineFormulaire");
            writer.WriteAttributeString("data-element-id", Id.ToString("N"));
            writer.WriteAttributeString("fm-width", availableWidth.ToString());
            writer.WriteAttributeString("fm-height", Height.ToString());
            // Boolean.ToString writes "True" or "False" with a capital letter, so the client
            // receives exactly those strings.
            writer.WriteAttributeString("fm-show-tooltips", ShowTooltips.ToString());

            
            // Only a model-bound value gets bindings: with FilteredName "events", fm-model is
            // data.model.events.value and fm-custom-errors is data.model.events.errors. The
            // readonly marker is written only in this branch, so a time line without a model field
            // never carries fm-readonly.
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
        
        internal TimeLineElement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            // After the base parent is set, the plain-text source, if any, gets this element as
            // its parent.
            if (m_PlainTextValue != null) m_PlainTextValue.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // The defaults passed are null for the plain-text source, 150 for Height and false for
            // ShowTooltips; the base class reads its data after these fields.
            m_PlainTextValue = ReadEntity(this, entities, element, "PlainTextValue", (ValueSource)null);
            m_Height = ReadInt(this, entities, element, "Height", 150);
            m_ShowTooltips = ReadBool(this, entities, element, "ShowTooltips", false);

            base.ReadData(entities, element);
        }

        public ValueSource PlainTextValue { get { return m_PlainTextValue; } set { m_PlainTextValue = value; } }
        public int Height { get { return m_Height; } set { m_Height = value; } }
        public bool ShowTooltips { get { return m_ShowTooltips; } set { m_ShowTooltips = value; } }
        
        public override int? DefaultWidth
        {
            get { return 400;}
        }

        /// <summary>
        /// Each Accept overload calls the visitor or switch member for TimeLineElement, giving
        /// double dispatch on the concrete type.
        /// </summary>
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }

        public override T Accept<T>(IEntitySwitch<T> s) { return s.Get(this); }
        public override void Accept(IValueSourceElementVisitor visitor) { visitor.Visit(this); }

        public override void Accept(IElementVisitor visitor) { visitor.Visit(this); }

        public override T Accept<T>(IValueSourceElementSwitch<T> s) { return s.Get(this); }

        public override T Accept<T>(IElementSwitch<T> s) { return s.Get(this); }
    }
}
