/*
 * Renders a dropdown with server-driven autocomplete search as an fm-dropdown-autocomplete HTML
 * element, whose attributes bind it to model paths and script functions. GenerateHtmlContent
 * resolves the options list, the selected value and the displayed text from ModelValueSource
 * fields. It writes nothing unless all three resolve and a search function is set. ReadData loads
 * the search call and the text source, SetParent attaches them to this element, and plain
 * properties expose them. The remaining settings (OnItemSelected, HintText, IsEnable, ValueField)
 * are inherited. InternalGeneratePdf returns null.
 */
using Forms.Printing;
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class DropDownListAutocompleteElement : DropDownListInsertBaseElement
    {
        /// <summary>
        /// Call bound to fm-search-function; the element renders only when both this call and its
        /// Function are set.
        /// </summary>
        private FunctionCall m_OnSearchLaunched;
        /// <summary>
        /// Source whose model field holds the displayed text; it must be a ModelValueSource for the
        /// element to render.
        /// </summary>
        private ValueSource m_TextValue;

        public override int GetHeight()
        {
            return DROPDOWNLIST_HEIGHT;
        }

        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            // Each cast chain yields null when the source is not a ModelValueSource or its field
            // is of another type, so the single null check below covers both cases.
            MultipleInsertModelField optionsField = (this.MultipleInsertValue as ModelValueSource)?.Field as MultipleInsertModelField;
            ModelField valueField = (this.Value as ModelValueSource)?.Field;
            ModelField textField = (this.TextValue as ModelValueSource)?.Field;

            if (optionsField != null && valueField != null && textField != null && this.OnSearchLaunched != null && this.OnSearchLaunched.Function != null)
            {
                writer.WriteStartElement("fm-dropdown-autocomplete");
                // Format N writes the Guid as 32 hex digits without hyphens.
                writer.WriteAttributeString("data-element-id", this.Id.ToString("N"));
                writer.WriteAttributeString("fm-width", availableWidth.ToString());
                // Bindings are model paths: a value field whose FilteredName is Qty gives
                // data.model.Qty.value, and the errors path below is built from the same field.
                writer.WriteAttributeString("fm-model", $"data.model.{valueField.FilteredName}.value");
                writer.WriteAttributeString("fm-options", $"data.model.{optionsField.FilteredName}.items");
                writer.WriteAttributeString("fm-text-model", $"data.model.{textField.FilteredName}.value");
                writer.WriteAttributeString("fm-search-function", this.OnSearchLaunched.Function.FilteredName);
                // Writes 1 when GetAncestor finds an enclosing Insert entity, otherwise 0.
                writer.WriteAttributeString("fm-insert-ancestor", this.GetAncestor<Insert>() == null ? "0" : "1");
                writer.WriteAttributeString("fm-value-field", this.ValueField.FilteredName);
                writer.WriteAttributeString("fm-custom-errors", $"data.model.{valueField.FilteredName}.errors");
                // Only integer, string and nomenclature fields are checked for a Mandatory flag;
                // any other field type leaves fm-mandatory unwritten.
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
                // The focus event name is built from the resolved value field's Name, not its
                // FilteredName.
                writer.WriteAttributeString("fm_focusable_event", "focus_" + valueField.Name);
                writer.WriteEndElement();
            }
        }

        protected override Forms.Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, ModelEditorBase model, int availableWidth)
        {
            // Returns null for every call, whatever the model holds.
            return null;
        }

        internal DropDownListAutocompleteElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // Children are re-parented after the base call; properties that are unset are skipped.
            if (this.m_OnSearchLaunched != null)
                this.m_OnSearchLaunched.SetParent(this);
            if (this.m_TextValue != null)
                this.m_TextValue.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Both entities are read from the named XML children before base.ReadData loads the
            // inherited properties.
            this.m_OnSearchLaunched = Entity.ReadEntity<FunctionCall>(this, entities, element, "OnSearchLaunched");
            this.m_TextValue = Entity.ReadEntity<ValueSource>(this, entities, element, "TextValue");
            base.ReadData(entities, element);
        }

        public FunctionCall OnSearchLaunched
        {
            get
            {
                return this.m_OnSearchLaunched;
            }
            set
            {
                this.m_OnSearchLaunched = value;
            }
        }

        public ValueSource TextValue
        {
            get
            {
                return this.m_TextValue;
            }
            set
            {
                this.m_TextValue = value;
            }
        }

        /// <summary>
        /// Each Accept overload passes this as the sealed type, so the visitor or switch overload
        /// for DropDownListAutocompleteElement is chosen at compile time.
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
