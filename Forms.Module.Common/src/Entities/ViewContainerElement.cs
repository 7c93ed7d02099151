/*
 * Embeds a view of a record referenced through an integer reference field, with an optional
 * expression choosing the view. For HTML it writes one fm-view-container tag carrying the width,
 * an optional height, the Angular form of the view id expression and the model binding. For PDF it
 * asks the module host for the referenced record's serialized printing elements and deserializes
 * them into a printing element. The evaluated view id is passed when one is configured, and
 * failures are logged and give null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Forms.Module.Common.Model;
using Forms.Module.Contracts;
using Forms.Module.Contracts.Services;
using Forms.Module.Contracts.Services.Logger;
using Forms.Printing;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    public sealed class ViewContainerElement : SingleValueSourceElement
    {
        /// <summary>
        /// Optional view id expression: HTML writes it as an Angular expression for the client,
        /// while the PDF path evaluates it on the server.
        /// </summary>
        private Expression m_ViewId;
        private int? m_Height;

        public override int GetHeight()
        {
            // Reports 0 for layout whatever the Height property holds; Height only reaches the
            // client as fm-height.
            return 0;
        }

        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            var mvs = Value as ModelValueSource;
            if (mvs != null)
            {
                var field = mvs.Field;
                if (field != null)
                {
                    writer.WriteStartElement("fm-view-container");
                    writer.WriteAttributeString("data-element-id", Id.ToString("N"));
                    writer.WriteAttributeString("fm-width", availableWidth.ToString());
                    if (Height.HasValue)
                    {
                        writer.WriteAttributeString("fm-height", Height.Value.ToString());
                    }
                    if (ViewId != null)
                    {
                        writer.WriteAttributeString("fm-view-id", ViewId.GetAngularExpression());
                    }
                    writer.WriteAttributeString("fm-model", string.Format("data.model.{0}.value", field.FilteredName));
                    writer.WriteEndElement();
                }
            }
        }

        protected override Forms.Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, Forms.Module.Common.Model.ModelEditorBase model, int availableWidth)
        {
            var mvs = Value as ModelValueSource;
            if (mvs != null)
            {
                var field = mvs.Field;
                if (field != null)
                {
                    // The cast assumes an IntegerReferenceModelFieldEditor. A missing match or
                    // another editor type throws here, outside the try block.
                    var editor = (IntegerReferenceModelFieldEditor)model.Fields.First(f => f.Descriptor == field);
                    if (editor.Value.HasValue)
                    {
                        try
                        {
                            // The evaluated view id has to be a string in Guid format. A
                            // non-string result fails the cast and a malformed string fails
                            // Guid.Parse, and both are logged below. Without a ViewId expression
                            // the host gets a null view id.
                            byte[] bytes = editionContext.Module.Descriptor.Host.GetSerializedPrintingElements(editor.Value.Value, ViewId != null ? Guid.Parse((string)ViewId.Evaluate(editionContext, model)) : (Guid?)null, availableWidth);
                            using (MemoryStream ms = new MemoryStream(bytes))
                            {
                                BinaryFormatter formatter = new BinaryFormatter();
                                // The binder built from the model is given to the formatter before
                                // Deserialize runs, as in ChildFormContainerElement.
                                formatter.Binder = new PrintingDeserializationBinder(model);
                                return (Forms.Printing.Element)formatter.Deserialize(ms);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // Any failure while fetching or deserializing is logged, and control
                            // falls through to return null, so the view is left out of the PDF.
                            model.ModuleAPI.LoggerService.Error(new LogOptions { Exception = ex, Message = "ViewContainerElement.InternalGeneratePdf" });
                        }
                    }
                }
            }

            return null;
        }

        internal ViewContainerElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_ViewId != null)
                m_ViewId.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_ViewId = Entity.ReadEntity(this, entities, element, "ViewId", (Expression)null);
            // Both entries are read before the base class data; SetParent reparents the view id
            // expression when it is present.
            m_Height = Entity.ReadNullableInt(this, entities, element, "Height");
            base.ReadData(entities, element);
        }

        public Expression ViewId
        {
            get { return m_ViewId; }
            set { m_ViewId = value; }
        }

        public int? Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        public override int? DefaultWidth
        {
            get { return 400; }
        }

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
