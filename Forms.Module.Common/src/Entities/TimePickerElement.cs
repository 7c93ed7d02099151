/*
 * Renders a time picker bound to a model field. For HTML it writes one fm-time-picker tag whose
 * attributes depend on the field kind. A duration field gets mandatory, min and max values and
 * follows the read-only setting of the edition context, while a computed field is always
 * read-only. A tooltip, an enable expression and a lost-focus handler are added when configured.
 * For PDF it prints a label with the duration formatted as hours and minutes. The usage text,
 * enable expression and handler are read from XML and reparented together.
 */
using Forms.Module.Common.Model;
using Forms.Printing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    public sealed class TimePickerElement : SingleValueSourceElement
    {
        /// <summary>
        /// Optional translated usage text; only its French text is used, as the HTML tooltip.
        /// </summary>
        private TranslatedString m_UsageText;
        private Expression m_IsEnable;
        private FunctionCall m_OnLostFocus;

        public override int GetHeight()
        {
            return TIMEPICKER_HEIGHT;
        }


        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            var mvs = Value as ModelValueSource;
            if (mvs != null)
            {
                var field = mvs.Field;
                if (field != null)
                {
                    writer.WriteStartElement("fm-time-picker");
                    writer.WriteAttributeString("data-element-id", Id.ToString("N"));
                    writer.WriteAttributeString("fm-width", availableWidth.ToString());
                    writer.WriteAttributeString("fm-model", string.Format("data.model.{0}.value", field.FilteredName));
                    // Only a duration field gets the mandatory and range attributes. A field that
                    // is neither duration nor computed gets no read-only flag, even when the
                    // context is read-only.
                    if (field is DurationModelField)
                    {
                        if (context.Readonly)
                        {
                            writer.WriteAttributeString("fm-readonly", "fm-readonly");
                        }
                        writer.WriteAttributeString("fm-mandatory", ((DurationModelField)field).Mandatory ? "true" : "false");
                        // MinValue and MaxValue are written with their ToString, so the text
                        // follows those values' default formatting.
                        writer.WriteAttributeString("fm-min", ((DurationModelField)field).MinValue.ToString());
                        writer.WriteAttributeString("fm-max", ((DurationModelField)field).MaxValue.ToString());
                    }
                    else if (field is ComputedModelField)
                    {
                        // Computed fields are always marked read-only, whatever context.Readonly
                        // says.
                        writer.WriteAttributeString("fm-readonly", "fm-readonly");
                    }
                    // The error binding is written for every field kind: "duration" gives
                    // "data.model.duration.errors".
                    writer.WriteAttributeString("fm-custom-errors", string.Format("data.model.{0}.errors", field.FilteredName));

                    // A null usage text or an empty French string writes no tooltip.
                    if (this.UsageText != null && !string.IsNullOrEmpty(this.UsageText.French))
                    {
                        writer.WriteAttributeString("fm-tooltip", this.UsageText.French);
                    }

                    if (this.IsEnable != null)
                    {
                        writer.WriteAttributeString("fm-enable", this.IsEnable.GetAngularExpression());
                    }

                    // The lost-focus handler is written only when the function call exists and
                    // refers to a function.
                    if (this.OnLostFocus != null && this.OnLostFocus.Function != null)
                    {
                        writer.WriteAttributeString("fm-lost-focus", this.OnLostFocus.GetJavascriptFunctionDeclaration());
                    }
                    
                    // The event name uses the raw field Name, not FilteredName, as in the
                    // practician drop-down.
                    writer.WriteAttributeString("fm_focusable_event", "focus_" + field.Name);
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
                    // First throws when no editor matches the field.
                    var editor = model.Fields.Where(f => f.Descriptor == field).First();
                    string label = "";
                    // Only a duration editor with a non-null value produces text; any other editor
                    // gives an empty label.
                    if (editor is DurationModelFieldEditor && ((DurationModelFieldEditor)editor).Value != null)
                    {
                        // "hh\\:mm" is a TimeSpan custom format with an escaped colon. 1 h 5 min
                        // gives "01:05", and days are left out, so 1 day 2 h prints "02:00".
                        label = ((DurationModelFieldEditor)editor).Value.Value.ToString("hh\\:mm");
                    }

                    // The label always uses the theme's input background colour, even when it is
                    // empty.
                    return printingContext.CreateLabel(label ?? string.Empty, null, Theme.InputBackgroundColor);
                }
            }

            return null;
        }

        internal TimePickerElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_UsageText != null)
                m_UsageText.SetParent(this);
            if (m_IsEnable != null)
                m_IsEnable.SetParent(this);
            if (m_OnLostFocus != null)
                m_OnLostFocus.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // All three optional entries are read before the base class data, and SetParent
            // reparents each one that is present.
            m_UsageText = Entity.ReadEntity(this, entities, element, "UsageText", (TranslatedString)null);
            m_IsEnable = Entity.ReadEntity(this, entities, element, "IsEnable", (Expression)null);
            m_OnLostFocus = Entity.ReadEntity(this, entities, element, "OnLostFocus", (FunctionCall)null);
            base.ReadData(entities, element);
        }

        public TranslatedString UsageText
        {
            get { return m_UsageText; }
            set { m_UsageText = value; }
        }

        public Expression IsEnable
        {
            get { return m_IsEnable; }
            set { m_IsEnable = value; }
        }

        public FunctionCall OnLostFocus
        {
            get { return m_OnLostFocus; }
            set { m_OnLostFocus = value; }
        }

        public override int? DefaultWidth
        {
            get { return 60; }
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
