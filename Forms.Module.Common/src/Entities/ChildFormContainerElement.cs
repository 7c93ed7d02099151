/*
 * Embeds a child form, chosen through a model field, inside the current form. For HTML it writes
 * one fm-child-form-container tag whose attributes bind the field's value in the client model. For
 * PDF it takes the referenced form's serialized printing elements and deserializes them into a
 * printing element. Those bytes come from the identifiers already held by the printing context, or
 * else from the module host. Registration only adds the element to the context's sub-form list.
 * The optional Height is read from XML together with the base class data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Forms.Module.Common.Model;
using Forms.Module.Contracts;
using Forms.Printing;
using System.Xml;
using Forms.Module.Contracts.Services.Logger;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// GetHeight reports 0 whatever the Height value is, and the default width is 400.
    /// </summary>
    public sealed class ChildFormContainerElement : SingleValueSourceElement
    {
        /// <summary>
        /// Optional height read from the "Height" XML entry; when it is null, no fm-height
        /// attribute is written.
        /// </summary>
        private int? m_Height;

        public override void RegisterContext(RegistrationContext registrationContext)
        {
            // Only adds this element to the context's sub-forms and does not recurse into any
            // view, unlike SingleInsertElement.
            registrationContext.AddSubForms(this);
        }

        public override int GetHeight()
        {
            return 0;
        }

        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            // Nothing is written unless the value source is a model value source with a field; any
            // other source, or a missing field, produces no markup.
            var mvs = Value as ModelValueSource;
            if (mvs != null)
            {
                var field = mvs.Field;
                if (field != null)
                {
                    writer.WriteStartElement("fm-child-form-container");
                    // The "N" format writes the Guid as 32 hex digits without hyphens.
                    writer.WriteAttributeString("data-element-id", Id.ToString("N"));
                    writer.WriteAttributeString("data-frame-id", this.Lid.ToString());
                    writer.WriteAttributeString("data-field-id", field.Lid.ToString());
                    writer.WriteAttributeString("data-field-name", field.FilteredName);
                    writer.WriteAttributeString("data-width", this.Width.HasValue ? Width.Value.ToString() : null);
                    writer.WriteAttributeString("fm-width", availableWidth.ToString());
                    if (Height.HasValue)
                    {
                        writer.WriteAttributeString("fm-height", Height.Value.ToString());
                    }
                    // The model binding and the selection id binding use the same client path: a
                    // field filtered name "child" gives "data.model.child.value" for both.
                    writer.WriteAttributeString("fm-model", string.Format("data.model.{0}.value", field.FilteredName));
                    writer.WriteAttributeString("fm-form-selection-id-field", string.Format("data.model.{0}.value", field.FilteredName));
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
                    // The cast assumes the matching editor is an IntegerReferenceModelFieldEditor.
                    // First throws when no editor has this descriptor, and the cast throws on
                    // another editor type. Both happen before the try block, so they reach the
                    // caller.
                    var editor = (IntegerReferenceModelFieldEditor)model.Fields.First(f => f.Descriptor == field);
                    // With no referenced id there is nothing to print, and the method falls
                    // through to return null.
                    if (editor.Value.HasValue)
                    {
                        try
                        {
                            byte[] bytes;
                            if (printingContext.SubFormIdentifiers != null)
                            {
                                // The precomputed entry is matched on the editor parent's unique
                                // id and the editor name. If no entry matches, First throws, and
                                // the catch below logs it.
                                var matchingIdentifier = printingContext.SubFormIdentifiers.First(i => i.ModelUniqueId == editor.Parent.UniqueId && i.FieldName == editor.Name);
                                bytes = matchingIdentifier.SerializedPrintingElements; 
                            }
                            else
                            {
                                // Without precomputed identifiers the host serializes the
                                // referenced form, with no view id and the available width.
                                bytes = editionContext.Module.Descriptor.Host.GetSerializedPrintingElements(editor.Value.Value, null, availableWidth);
                            }
                            using (MemoryStream ms = new MemoryStream(bytes))
                            {
                                BinaryFormatter formatter = new BinaryFormatter();
                                // The binder built from the model is given to the formatter before
                                // Deserialize runs, so it takes part in resolving types.
                                formatter.Binder = new PrintingDeserializationBinder(model);
                                return (Forms.Printing.Element)formatter.Deserialize(ms);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // Any failure while fetching or deserializing is logged, and control
                            // falls through to return null, so the child form is left out of the
                            // PDF.
                            model.ModuleAPI.LoggerService.Error(new LogOptions { Exception = ex, Message = "ChildFormContainerElement.InternalGeneratePdf" });
                        }
                    }
                }
            }

            return null;
        }

        internal ChildFormContainerElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Reads its own entry before delegating to the base class, the same order as in
            // ViewContainerElement.
            m_Height = Entity.ReadNullableInt(this, entities, element, "Height");
            base.ReadData(entities, element);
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
