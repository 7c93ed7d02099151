/*
 * Describes a date input element, optionally with a time part, in three forms: loaded from XML,
 * written as an fm-datepicker tag for the web editor, and printed as a plain label in PDF output.
 * ReadData fills the four private fields and SetParent then attaches the child entities to this
 * element. Both rendering methods inspect the inherited value source m_Value, and only a
 * ModelValueSource bound to a model field produces a binding. When that field is a DateModelField,
 * its mandatory flag and min/max bounds go into the HTML, and its editor's current value becomes
 * the printed caption.
 */
using System;
using System.Linq;
using System.Xml;
using Forms.Module.Common.Model;
using Forms.Module.Contracts;
using Forms.Printing;

namespace Forms.Module.Common.Entities
{
    public sealed class DatePickerElement : SingleValueSourceElement
    {
        private FunctionCall m_OnDateChanged;
        private TranslatedString m_UsageText;
        /// <summary>
        /// When true, the HTML tag gets fm-timepicker-enable="true" and the PDF caption shows the
        /// time as well as the date.
        /// </summary>
        private bool m_TimePickerEnable;
        /// <summary>
        /// Optional expression whose Angular form becomes the fm-enable attribute; when null, the
        /// attribute is omitted.
        /// </summary>
        private Expression m_IsEnable;

        public override int GetHeight()
        {
            return DATEPICKER_HEIGHT;
        }

        protected override  void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            writer.WriteStartElement("fm-datepicker");
            // The Guid "N" format gives 32 hex digits with no hyphens or braces.
            writer.WriteAttributeString("data-element-id", Id.ToString("N"));
            writer.WriteAttributeString("fm-timepicker-enable", m_TimePickerEnable ? "true" : "false");
            writer.WriteAttributeString("fm-width", availableWidth.ToString());

            // With no model-backed value source, the tag carries no binding, validation or
            // readonly attributes, but it still gets the id, width and the optional attributes
            // written below.
            if (m_Value is ModelValueSource)
            {
                ModelValueSource value = (ModelValueSource)m_Value;
                ModelField field = value.Field;
                // The model path uses FilteredName. For a field whose FilteredName is Start, these
                // two attributes are data.model.Start.value and data.model.Start.errors.
                writer.WriteAttributeString("fm-model", string.Format("data.model.{0}.value", field.FilteredName));
                writer.WriteAttributeString("fm-custom-errors", string.Format("data.model.{0}.errors", field.FilteredName));

                if (field is DateModelField)
                {
                    DateModelField df = (DateModelField)field;
                    writer.WriteAttributeString("fm-mandatory", (df.Mandatory) ? "true" : "false");
                    // Bounds are written only for DateModelField. Other field types leave min, max
                    // and mandatory unset.
                    writer.WriteAttributeString("fm-min", Convention.FromDateTime(df.MinValue).ToString());
                    writer.WriteAttributeString("fm-max", Convention.FromDateTime(df.MaxValue).ToString());
                }

                // A computed field is read-only here even in an editable context.
                if (field is ComputedModelField || context.Readonly)
                {
                    writer.WriteAttributeString("fm-readonly", "fm-readonly");
                }

                // The focus event name uses the raw Name, not the FilteredName used in the model
                // paths above.
                writer.WriteAttributeString("fm_focusable_event", "focus_" + field.Name);
            }

            // The tooltip uses only the French text. A null UsageText or an empty French string
            // omits the attribute.
            if (m_UsageText != null && !string.IsNullOrEmpty(m_UsageText.French))
            {
                writer.WriteAttributeString("fm-tooltip", m_UsageText.French);
            }

            if (m_IsEnable != null)
            {
                writer.WriteAttributeString("fm-enable", m_IsEnable.GetAngularExpression());
            }

            // A FunctionCall with no target Function is treated the same as no handler.
            if (m_OnDateChanged != null && m_OnDateChanged.Function != null)
            {
                writer.WriteAttributeString("fm-date-changed", m_OnDateChanged.GetJavascriptFunctionDeclaration());
            }

            writer.WriteEndElement();
        }

        protected override Forms.Printing.Element InternalGeneratePdf(EditionContext editionContext, 
            PrintingContext printingContext, 
            Forms.Module.Common.Model.ModelEditorBase model, 
            int availableWidth)
        {
            if (m_Value is ModelValueSource)
            {
                ModelValueSource value = (ModelValueSource)m_Value;
                ModelField field = value.Field;
                if (field is DateModelField)
                {
                    // First throws when no editor in model.Fields has this field as its
                    // Descriptor. If the matching editor is not a DateModelFieldEditor, the as
                    // cast yields null and the caption stays empty.
                    Forms.Module.Common.Model.DateModelFieldEditor fieldEditor = 
                        model.Fields
                            .Where(f => f.Descriptor == field)
                            .First() as Forms.Module.Common.Model.DateModelFieldEditor;
                    string caption = "";
                    if (fieldEditor != null)
                    {
                        var val = fieldEditor.Value;
                        if (val.HasValue)
                        {
                            // The "g" format gives the current culture's short date followed by
                            // its short time. ToShortDateString drops the time.
                            if (TimePickerEnable)
                            {
                                caption = val.Value.ToString("g");
                            }
                            else
                            {
                                caption = val.Value.ToShortDateString();
                            }
                        }
                    }

                    // An unset or unreadable value still yields a label, with an empty caption on
                    // the input background colour.
                    return printingContext.CreateLabel(caption, null, Theme.InputBackgroundColor, false, false, false);
                }
            }

            // Value sources that are not model-backed, and non-date fields, produce no PDF
            // element.
            return null;
        }

        internal DatePickerElement(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            // Each child entity that is present is re-parented to this element after the base
            // class has handled its own parent.
            base.SetParent(parent);
            if (m_OnDateChanged != null) m_OnDateChanged.SetParent(this);
            if (m_UsageText != null) m_UsageText.SetParent(this);
            if (m_IsEnable != null) m_IsEnable.SetParent(this);
        }

        internal override void ReadData(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            // These are read before base.ReadData. TimePickerEnable is given false as its default,
            // and the entity references are given null.
            m_OnDateChanged = ReadEntity<FunctionCall>(this, entities, element, "OnDateChanged", null);
            m_UsageText = ReadEntity<TranslatedString>(this, entities, element, "UsageText", null);
            m_TimePickerEnable = ReadBool(this, entities, element, "TimePickerEnable", false);
            m_IsEnable = ReadEntity<Expression>(this, entities, element, "IsEnable", null);
            base.ReadData(entities, element);
        }

        public FunctionCall OnDateChanged
        {
            get { return m_OnDateChanged; }
            set { m_OnDateChanged = value; }
        }

        public TranslatedString UsageText
        {
            get { return m_UsageText; }
            set { m_UsageText = value; }
        }

        public bool TimePickerEnable
        {
            get { return m_TimePickerEnable; }
            set { m_TimePickerEnable = value; }
        }

        public Expression IsEnable
        {
            get { return m_IsEnable; }
            set { m_IsEnable = value; }
        }

        public override int? DefaultWidth 
        {
            get
            {
                // The default width is fixed at 100, whatever the binding.
                return 100;
            }
        }

        /// <summary>
        /// Each Accept overload hands this concrete type back to the visitor or switch, so the
        /// caller's DatePickerElement-specific method is selected.
        /// </summary>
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
