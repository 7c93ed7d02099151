/*
 * Describes a month input element that the editor loads from XML, emits as an fm-monthpicker tag
 * for the web client and prints as a label showing year and month. It follows the same flow as the
 * date picker: ReadData loads the event handler, tooltip text and enable expression, and SetParent
 * links them to this element. Both output paths rely on m_Value being a ModelValueSource. A
 * DateModelField supplies mandatory and range attributes in HTML, and the matching editor's value
 * supplies the printed text.
 */
using System.Linq;
using System.Xml;
using Forms.Module.Common.Model;
using Forms.Module.Contracts;
using Forms.Printing;

namespace Forms.Module.Common.Entities
{
    public sealed class MonthPickerElement : SingleValueSourceElement
    {
        /// <summary>
        /// Handler written as fm-date-changed, but only when it names a Function.
        /// </summary>
        private FunctionCall m_OnDateChanged;
        /// <summary>
        /// Tooltip source, of which only the French text is emitted.
        /// </summary>
        private TranslatedString m_UsageText;
        /// <summary>
        /// Expression whose Angular form controls fm-enable. A null value leaves the element
        /// enabled by omission of the attribute.
        /// </summary>
        private Expression m_IsEnable;

        public override int GetHeight()
        {
            return MONTHPICKER_HEIGHT;
        }

        protected override void GenerateHtmlContent(XmlWriter writer, 
            EditionContext context, 
            View view, 
            int availableWidth, 
            bool forTouchDevice,
            bool omitContainer)
        {
            writer.WriteStartElement("fm-monthpicker");
            // The id is written without hyphens ("N" format), so the client tag can be matched to
            // this element.
            writer.WriteAttributeString("data-element-id", Id.ToString("N"));
            writer.WriteAttributeString("fm-width", availableWidth.ToString());

            // Binding attributes need a model-backed value. Any other source yields a tag with
            // only id, width, tooltip, enable and change attributes.
            if (m_Value is ModelValueSource)
            {
                ModelValueSource value = (ModelValueSource)m_Value;
                ModelField field = value.Field;
                // The same FilteredName selects both the value slot and the error slot under
                // data.model.
                writer.WriteAttributeString("fm-model", string.Format("data.model.{0}.value", field.FilteredName));
                writer.WriteAttributeString("fm-custom-errors", string.Format("data.model.{0}.errors", field.FilteredName));

                if (field is DateModelField)
                {
                    DateModelField df = (DateModelField)field;
                    writer.WriteAttributeString("fm-mandatory", (df.Mandatory) ? "true" : "false");
                    // The month picker receives full date bounds converted by
                    // Convention.FromDateTime. No trimming to month boundaries happens here.
                    writer.WriteAttributeString("fm-min", Convention.FromDateTime(df.MinValue).ToString());
                    writer.WriteAttributeString("fm-max", Convention.FromDateTime(df.MaxValue).ToString());
                }

                // Read-only applies to computed fields and to any read-only editing context.
                if (field is ComputedModelField || context.Readonly)
                {
                    writer.WriteAttributeString("fm-readonly", "fm-readonly");
                }

               // The focus event is keyed on field.Name, which can differ from the FilteredName
               // used for the model path.
               writer.WriteAttributeString("fm_focusable_event", "focus_" + field.Name);
            }

            if (m_UsageText != null && !string.IsNullOrEmpty(m_UsageText.French))
            {
                writer.WriteAttributeString("fm-tooltip", m_UsageText.French);
            }

            if (m_IsEnable != null)
            {
                writer.WriteAttributeString("fm-enable", m_IsEnable.GetAngularExpression());
            }

            // Both a call object and its Function must be present before the change handler is
            // written.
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
                    // First throws if the model has no editor for this field. An editor of another
                    // type becomes null through as, so the caption stays empty.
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
                            // The "Y" format prints the current culture's year-month pattern; the
                            // day and time are discarded.
                            caption = val.Value.ToString("Y");
                        }
                    }

                    // An empty caption still produces a label, so an unset month prints as a blank
                    // field.
                    return printingContext.CreateLabel(caption, null, Theme.InputBackgroundColor, false, false, false);
                }
            }

            // Null means nothing is printed for value sources that are not model-backed or for
            // non-date fields.
            return null;
        }

        internal MonthPickerElement(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // Children are re-parented only when present. The base class has already stored the
            // new parent.
            if (m_OnDateChanged != null) m_OnDateChanged.SetParent(this);
            if (m_UsageText != null) m_UsageText.SetParent(this);
            if (m_IsEnable != null) m_IsEnable.SetParent(this);
        }

        internal override void ReadData(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            // The three entity references are read with null as their default, before the base
            // class reads the shared element data.
            m_OnDateChanged = ReadEntity<FunctionCall>(this, entities, element, "OnDateChanged", null);
            m_UsageText = ReadEntity<TranslatedString>(this, entities, element, "UsageText", null);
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

        public Expression IsEnable
        {
            get { return m_IsEnable; }
            set { m_IsEnable = value; }
        }

        public override int? DefaultWidth 
        {
            get
            {
                // The default width is always 100.
                return 100;
            }
        }

        /// <summary>
        /// The Accept overloads each pass this instance back, so visitors and switches dispatch on
        /// MonthPickerElement.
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
