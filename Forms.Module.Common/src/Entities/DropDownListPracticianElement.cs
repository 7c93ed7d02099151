/*
 * Renders a drop-down for choosing a practician, bound to an integer reference field whose source
 * is Practician. For HTML it writes one fm-dropdown-list-practician tag with model, error,
 * mandatory and label-format bindings. It also adds a change handler, an enable expression and a
 * read-only flag when these apply. For PDF it prints a label with the practician's name, formatted
 * through the edition context. Both paths produce nothing when the bound field is not a practician
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using Forms.Module.Common.Model;
using Forms.Printing;

namespace Forms.Module.Common.Entities
{
    public sealed class DropDownListPracticianElement : SingleValueSourceElement
    {
        private Expression m_IsEnable;
        private FunctionCall m_OnItemSelected;

        public override int GetHeight()
        {
            return DROPDOWNLIST_HEIGHT;
        }

        /// <summary>
        /// Overrides the preparation step with no work.
        /// </summary>
        protected override void InternalPrepare()
        {
        }

        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            var mvs = Value as ModelValueSource;
            if (mvs != null)
            {
                // The as-cast gives null for any field that is not an integer reference, so other
                // field types, like other sources, write no markup.
                var field = mvs.Field as IntegerReferenceModelField;
                if (field != null && field.Source == IntegerReferenceSource.Practician)
                {
                    writer.WriteStartElement("fm-dropdown-list-practician");
                    writer.WriteAttributeString("data-element-id", Id.ToString("N"));
                    writer.WriteAttributeString("fm-width", availableWidth.ToString());
                    writer.WriteAttributeString("fm-model", string.Format("data.model.{0}.value", field.FilteredName));
                    writer.WriteAttributeString("fm-custom-errors", string.Format("data.model.{0}.errors", field.FilteredName));
                    // The mandatory flag is written as the literal strings "true" or "false"
                    // rather than bool.ToString, which would give "True" or "False".
                    writer.WriteAttributeString("fm-mandatory", field.Mandatory ? "true" : "false");
                    // The format is written under its ToString name; the PDF path passes the same
                    // PracticianLabelFormat to GetPracticianLabel.
                    writer.WriteAttributeString("fm-label-format", field.PracticianLabelFormat.ToString());

                    // The change handler is written only when a function call exists and refers to
                    // a function.
                    if (this.OnItemSelected != null && this.OnItemSelected.Function != null)
                    {
                        writer.WriteAttributeString("fm-change", this.OnItemSelected.GetJavascriptFunctionDeclaration());
                    }

                    if (this.IsEnable != null)
                    {
                        writer.WriteAttributeString("fm-enable", this.IsEnable.GetAngularExpression());
                    }
                    // The read-only flag comes from the edition context, not from the field.
                    if (context.Readonly)
                    {
                        writer.WriteAttributeString("fm-readonly", "fm-readonly");
                    }
                    
                    // The event name uses the raw field Name, not FilteredName: a field named
                    // "doctor" gives "focus_doctor".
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
                if (field is IntegerReferenceModelField && ((IntegerReferenceModelField)field).Source == IntegerReferenceSource.Practician)
                {
                    // First throws when no editor matches. The as-cast gives null for another
                    // editor type, which is then treated like an empty value.
                    var editor = model.Fields.Where(f => f.Descriptor == field).First() as IntegerReferenceModelFieldEditor;
                    string label = "";
                    // With no editor or no selected id the label stays empty, so the PDF shows an
                    // empty box in the input background colour.
                    if (editor != null && editor.Value.HasValue)
                    {
                        label = editionContext.GetPracticianLabel(editor.Value.Value, ((IntegerReferenceModelField)field).PracticianLabelFormat);
                    }

                    // A null lookup result becomes an empty string before the label is created
                    // with the theme's input background colour.
                    return printingContext.CreateLabel(label ?? string.Empty, null, Theme.InputBackgroundColor);
                }
            }

            return null;
        }

        internal DropDownListPracticianElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_IsEnable != null)
                m_IsEnable.SetParent(this);
            if (m_OnItemSelected != null)
                m_OnItemSelected.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_IsEnable = Entity.ReadEntity(this, entities, element, "IsEnable", (Expression)null);
            // Both optional entries are read before the base class data; SetParent later reparents
            // whichever are present.
            m_OnItemSelected = Entity.ReadEntity(this, entities, element, "OnItemSelected", (FunctionCall)null);
            base.ReadData(entities, element);
        }

        public Expression IsEnable
        {
            get { return m_IsEnable; }
            set { m_IsEnable = value; }
        }

        public FunctionCall OnItemSelected
        {
            get { return m_OnItemSelected; }
            set { m_OnItemSelected = value; }
        }

        public override int? DefaultWidth
        {
            get { return 200; }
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
