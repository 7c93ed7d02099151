/*
 * Renders a dropdown whose choices come from a nomenclature while the shown text is kept in a
 * separate, editable string field. GenerateHtmlContent writes an fm-editabledropdown-list element.
 * That element binds both model fields, the options list, sorting, placeholders, the enable
 * expression and the change callback. Nothing is written unless both sources resolve to the
 * expected model field types. RegisterContext hands the optional Filter to the registration
 * context, and the options expression refers to the same filter by its Lid. ReadData loads every
 * property from XML, and SetParent attaches each child entity to this element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Common.Model;
using Forms.Printing;
using Forms.Module.Common.Nomenclature;
namespace Forms.Module.Common.Entities
{
    public sealed class EditableDropDownListElement : ValueSourceElement
    {
        /// <summary>
        /// Must be a ModelValueSource over a NomenclatureModelField; its nomenclature supplies the
        /// options and, for practician nomenclatures, the label format.
        /// </summary>
        private ValueSource m_NomenclatureValue;
        private ValueSource m_StringValue;
        /// <summary>
        /// Optional expression, written as fm-enable in its Angular form.
        /// </summary>
        private Expression m_IsEnable;
        private TranslatedString m_HintText;
        /// <summary>
        /// Second placeholder, written as fm-editable-placeholder next to the HintText placeholder.
        /// </summary>
        private TranslatedString m_EditableHintText;
        private FunctionCall m_OnItemSelected;
        /// <summary>
        /// Optional filter; when set, it is registered in RegisterContext and the options are
        /// wrapped in an fm_preparenomenclature call.
        /// </summary>
        private Expression m_Filter;
        /// <summary>
        /// Written by its enum name; ReadData passes Default as the fallback.
        /// </summary>
        private NomenclatureItemSortingType m_SortingType;

        public override int GetHeight()
        {
            return DROPDOWNLIST_HEIGHT;
        }

        /// <summary>
        /// A null Filter registers nothing.
        /// </summary>
        public override void RegisterContext(RegistrationContext registrationContext)
        {
            if (Filter != null)
            {
                registrationContext.AddFilter(Filter);
            }
        }

        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            // Both checks are needed: the is tests reject other source kinds, and the as casts
            // below reject fields of the wrong type.
            if (this.NomenclatureValue is ModelValueSource && this.StringValue is ModelValueSource)
            {
                NomenclatureModelField nomenclatureField = (this.NomenclatureValue as ModelValueSource).Field as NomenclatureModelField;
                StringModelField stringField = (this.StringValue as ModelValueSource).Field as StringModelField;

                if (nomenclatureField != null && stringField != null)
                {
                    writer.WriteStartElement("fm-editabledropdown-list");
                    writer.WriteAttributeString("data-element-id", this.Id.ToString("N"));
                    writer.WriteAttributeString("fm-sorting-type", this.SortingType.ToString());
                    writer.WriteAttributeString("fm-width", availableWidth.ToString());
                    writer.WriteAttributeString("fm-nomenclature-model", $"data.model.{nomenclatureField.FilteredName}.value");
                    writer.WriteAttributeString("fm-string-model", $"data.model.{stringField.FilteredName}.value");
                    writer.WriteAttributeString("fm-custom-errors", $"data.model.{stringField.FilteredName}.errors");
                    // fm-mandatory reflects the string field's Mandatory flag, not the
                    // nomenclature field's.
                    writer.WriteAttributeString("fm-mandatory", stringField.Mandatory ? "true" : "false");
                    // The label format is written only for nomenclatures of type Practician; other
                    // types omit it.
                    if (nomenclatureField.Nomenclature != null && nomenclatureField.Nomenclature.Type == NomenclatureType.Practician)
                    {
                        writer.WriteAttributeString("fm-label-format", nomenclatureField.PracticianLabelFormat.ToString());
                    }
                    // Without a Filter the options bind the nomenclature items directly. With a
                    // Filter whose Lid is 7 they become
                    // fm_preparenomenclature(nomenclatures.<id>.items, Filter_7), where the id
                    // uses format N, 32 hex digits without hyphens. A null nomenclature writes no
                    // options at all.
                    if (nomenclatureField.Nomenclature != null && this.Filter == null)
                    {
                        // Options are only emitted when the nomenclature is set.
                        writer.WriteAttributeString("fm-options", $"nomenclatures.{nomenclatureField.Nomenclature.Id:N}.items");
                    }
                    else if (nomenclatureField.Nomenclature != null)
                    {
                        writer.WriteAttributeString("fm-options", $"fm_preparenomenclature(nomenclatures.{nomenclatureField.Nomenclature.Id:N}.items, Filter_{this.Filter.Lid})");
                    }
                    if (this.OnItemSelected != null && this.OnItemSelected.Function != null)
                    {
                        writer.WriteAttributeString("fm-change", this.OnItemSelected.GetJavascriptFunctionDeclaration());
                    }
                    // A missing HintText or EditableHintText emits no placeholder.
                    if (this.HintText != null && !string.IsNullOrEmpty(this.HintText.French))
                        writer.WriteAttributeString("fm-placeholder", this.HintText.French);
                    if (this.EditableHintText != null && !string.IsNullOrEmpty(this.EditableHintText.French))
                        writer.WriteAttributeString("fm-editable-placeholder", this.EditableHintText.French);
                    if (this.IsEnable != null)
                        writer.WriteAttributeString("fm-enable", this.IsEnable.GetAngularExpression());
                    if (context.Readonly)
                        writer.WriteAttributeString("fm-readonly", "fm-readonly");
                    // Two focus events are written, one per bound field, each built from that
                    // field's Name.
                    writer.WriteAttributeString("fm_focusable_event_nom", "focus_" + nomenclatureField.Name);
                    writer.WriteAttributeString("fm_focusable_event_str", "focus_" + stringField.Name);
                    writer.WriteEndElement();
                }
            }
        }

        protected override Forms.Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, ModelEditorBase model, int availableWidth)
        {
            // The printed label shows only the string field's value.
            if (this.NomenclatureValue is ModelValueSource && this.StringValue is ModelValueSource)
            {
                ModelField nomenclatureField = (this.NomenclatureValue as ModelValueSource).Field;
                ModelField stringField = (this.StringValue as ModelValueSource).Field;
                if (nomenclatureField != null && stringField != null)
                {
                    NomenclatureModelFieldEditor nomenclatureEditor = model.Fields.Where(f => f.Descriptor == nomenclatureField).First() as NomenclatureModelFieldEditor;
                    // First throws if the model holds no editor for the field, so the model must
                    // contain editors for both bound fields; the string editor is expected to be a
                    // StringModelFieldEditor.
                    StringModelFieldEditor stringEditor = model.Fields.Where(f => f.Descriptor == stringField).First() as StringModelFieldEditor;
                    string str = stringEditor.Value;
                    // A null string value prints as an empty label.
                    return printingContext.CreateLabel(str ?? string.Empty, null, Theme.InputBackgroundColor, false, false, false);
                }
            }
            return printingContext.CreateLabel("test", null, Theme.InputBackgroundColor, false, false, false);
        }

        internal EditableDropDownListElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
        {
        }

        /// <summary>
        /// The base call runs first, then every non-null child entity is re-parented to this
        /// element.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (this.m_NomenclatureValue != null)
                this.m_NomenclatureValue.SetParent(this);
            if (this.m_StringValue != null)
                this.m_StringValue.SetParent(this);
            if (this.m_IsEnable != null)
                this.m_IsEnable.SetParent(this);
            if (this.m_HintText != null)
                this.m_HintText.SetParent(this);
            if (this.m_EditableHintText != null)
                this.m_EditableHintText.SetParent(this);
            if (this.m_OnItemSelected != null)
                this.m_OnItemSelected.SetParent(this);
            if (this.m_Filter != null)
                this.m_Filter.SetParent(this);
        }

        /// <summary>
        /// All properties are read from named XML children before base.ReadData; SortingType falls
        /// back to Default.
        /// </summary>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            this.m_NomenclatureValue = Entity.ReadEntity<ValueSource>(this, entities, element, "NomenclatureValue");
            this.m_StringValue = Entity.ReadEntity<ValueSource>(this, entities, element, "StringValue");
            this.m_IsEnable = Entity.ReadEntity<Expression>(this, entities, element, "IsEnable");
            this.m_HintText = Entity.ReadEntity<TranslatedString>(this, entities, element, "HintText");
            this.m_EditableHintText = Entity.ReadEntity<TranslatedString>(this, entities, element, "EditableHintText");
            this.m_OnItemSelected = Entity.ReadEntity<FunctionCall>(this, entities, element, "OnItemSelected");
            this.m_Filter = Entity.ReadEntity<Expression>(this, entities, element, "Filter");
            this.m_SortingType = Entity.ReadEnum<NomenclatureItemSortingType>(this, entities, element, "SortingType", NomenclatureItemSortingType.Default);
            base.ReadData(entities, element);
        }

        public ValueSource NomenclatureValue
        {
            get
            {
                return this.m_NomenclatureValue;
            }
            set
            {
                this.m_NomenclatureValue = value;
            }
        }
        /// <summary>
        /// Source de valeurs (ModelValueSource) à utiliser pour l'affichage du label
        /// </summary>
        public ValueSource StringValue
        {
            get
            {
                return this.m_StringValue;
            }
            set
            {
                this.m_StringValue = value;
            }
        }

        // Propriétés d'affichage

        public Expression IsEnable
        {
            get
            {
                return this.m_IsEnable;
            }
            set
            {
                this.m_IsEnable = value;
            }
        }

        public TranslatedString HintText
        {
            get
            {
                return this.m_HintText;
            }
            set
            {
                this.m_HintText = value;
            }
        }

        public TranslatedString EditableHintText
        {
            get
            {
                return this.m_EditableHintText;
            }
            set
            {
                this.m_EditableHintText = value;
            }
        }

        public FunctionCall OnItemSelected
        {
            get
            {
                return this.m_OnItemSelected;
            }
            set
            {
                this.m_OnItemSelected = value;
            }
        }

        /// <summary>
        /// Setting this changes both what RegisterContext registers and which options expression
        /// GenerateHtmlContent writes.
        /// </summary>
        public Expression Filter
        {
            get
            { return this.m_Filter; }
            set
            {
                this.m_Filter = value;
            }
        }

        public NomenclatureItemSortingType SortingType
        { 
            get
            {
                return this.m_SortingType;
            }
            set
            {
                this.m_SortingType = value;
            }
        }

        public override int? DefaultWidth
        {
            get
            {
                return 200;
            }
        }

        /// <summary>
        /// Each Accept overload passes this as the sealed type, so the visitor or switch overload
        /// for EditableDropDownListElement runs.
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
