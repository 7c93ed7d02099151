/*
 * Renders a dropdown that picks one item from a MultipleInsertModelField list, both as an
 * fm-dropdown-insert-list HTML element and as a printed label. GenerateHtmlContent binds the
 * selected value and the items list through data.model paths. It writes nothing unless both
 * sources resolve to model fields. InternalGeneratePdf looks up the editors for those fields in
 * the model and uses the stored integer as an index into the items. It then prints the chosen
 * item's ValueField text. The class adds no state of its own, and SetParent and ReadData only
 * defer to the base class.
 */
using Forms.Printing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class DropDownListInsertElement : DropDownListInsertBaseElement
    {
        public override int GetHeight()
        {
            return DROPDOWNLIST_HEIGHT;
        }

        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            // Null when either source is not a ModelValueSource or the options field is not a
            // MultipleInsertModelField; either case skips rendering.
            MultipleInsertModelField optionsField = (this.MultipleInsertValue as ModelValueSource)?.Field as MultipleInsertModelField;
            ModelField valueField = (this.Value as ModelValueSource)?.Field;

            if (optionsField != null && valueField != null)
            {
                writer.WriteStartElement("fm-dropdown-insert-list");
                writer.WriteAttributeString("data-element-id", this.Id.ToString("N"));
                writer.WriteAttributeString("fm-width", availableWidth.ToString());
                // With a value field whose FilteredName is Choice this writes
                // data.model.Choice.value; the options path points at the .items of the list
                // field.
                writer.WriteAttributeString("fm-model", $"data.model.{valueField.FilteredName}.value");
                writer.WriteAttributeString("fm-options", $"data.model.{optionsField.FilteredName}.items");
                // ValueField names the field inside each list item whose value is shown; it is
                // dereferenced directly, so it must be set whenever rendering happens.
                writer.WriteAttributeString("fm-value-field", this.ValueField.FilteredName);
                writer.WriteAttributeString("fm-custom-errors", $"data.model.{valueField.FilteredName}.errors");
                // Only integer, string and nomenclature value fields are checked for a Mandatory
                // flag; other types leave fm-mandatory unwritten.
                if (valueField is IntegerModelField)
                {
                    writer.WriteAttributeString("fm-mandatory", (valueField as IntegerModelField).Mandatory ? "true" : "false");
                }
                else if (valueField is StringModelField)
                {
                    writer.WriteAttributeString("fm-mandatory", (valueField as StringModelField).Mandatory ? "true" : "false");
                }
                else if (valueField is NomenclatureModelField)
                {
                    writer.WriteAttributeString("fm-mandatory", (valueField as NomenclatureModelField).Mandatory ? "true" : "false");
                }
                if (this.OnItemSelected != null && this.OnItemSelected.Function != null)
                {
                    writer.WriteAttributeString("fm-change", this.OnItemSelected.GetJavascriptFunctionDeclaration());
                }
                // A missing HintText emits no placeholder; only the French text is ever emitted.
                if (this.HintText != null && !string.IsNullOrEmpty(this.HintText.French))
                {
                    writer.WriteAttributeString("fm-placeholder", this.HintText.French);
                }
                if (this.IsEnable != null)
                {
                    writer.WriteAttributeString("fm-enable", this.IsEnable.GetAngularExpression());
                }
                if (context.Readonly)
                {
                    writer.WriteAttributeString("fm-readonly", "fm-readonly");
                }
                // Unlike the model bindings above, the focus event is named after ValueField, the
                // per-item field, rather than after the bound value field.
                writer.WriteAttributeString("fm_focusable_event", "focus_" + this.ValueField.Name);
                writer.WriteEndElement();
            }
        }

        protected override Forms.Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, ModelEditorBase model, int availableWidth)
        { 
            // Printing needs the value field to be an IntegerModelField, because its value is used
            // as the item index; any other field type yields null.
            if (this.Value is ModelValueSource && this.MultipleInsertValue is ModelValueSource)
            {
                IntegerModelField itemIndexField = (this.Value as ModelValueSource).Field as IntegerModelField;
                MultipleInsertModelField itemsField = (this.MultipleInsertValue as ModelValueSource).Field as MultipleInsertModelField;

                if (itemIndexField != null && itemsField != null)
                {
                    // First throws when the model has no editor for the field, and the cast throws
                    // if the editor has another type, so the model must hold matching editors for
                    // both fields.
                    IntegerModelFieldEditor itemIndexEditor = (IntegerModelFieldEditor)model.Fields.Where(f => f.Descriptor == itemIndexField).First();
                    MultipleInsertModelFieldEditor itemsEditor = (MultipleInsertModelFieldEditor)model.Fields.Where(f => f.Descriptor == itemsField).First();

                    int? index = itemIndexEditor.Value;
                    // The items are copied to an array so the index can be checked against Length
                    // and used directly.
                    ModelEditorBase[] items = itemsEditor.InternalItems.ToArray();
                    string str = string.Empty;
                    // A null or out-of-range index prints an empty label: with 3 items, index 2
                    // selects the last item, while 3 or -1 leaves str empty.
                    if (index != null && index >= 0 && index < items.Length)
                    {
                        ModelEditorBase item = items[index.Value];
                        // Within the chosen item, the editor for ValueField supplies the text;
                        // only string and computed string editors are read, and any other type
                        // leaves the label empty.
                        ModelFieldEditorBase itemValue = item.Fields.Where(f => f.Descriptor == ValueField).First();
                        if (itemValue is StringModelFieldEditor)
                        {
                            str = (itemValue as StringModelFieldEditor).Value;
                        }
                        else if (itemValue is ComputedStringModelFieldEditor)
                        {
                            str = (itemValue as ComputedStringModelFieldEditor).Value;
                        }
                    }
                    // An editor Value of null falls back to an empty string.
                    return printingContext.CreateLabel(str ?? string.Empty, null, Theme.InputBackgroundColor, false, false, false);
                }
            }
            // Reached when either source is not a model source or its field has the wrong type.
            return null;
        }

        internal DropDownListInsertElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        /// <summary>
        /// Each Accept overload passes this as the sealed type, so the visitor or switch overload
        /// for DropDownListInsertElement runs.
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
