/*
 * Renders a practician picker that ties together three model fields: a practician nomenclature
 * selection, an integer reference and an editable text shown as the label. GenerateHtmlContent
 * writes an fm-editabledropdown-list-practician element only when all three sources are
 * ModelValueSources over fields of the expected types. The integer reference must also have Source
 * Practician. The element binds each field to a data.model path and passes the nomenclature id,
 * options, free-entry flag, sorting and label format. InternalGeneratePdf looks up each field's
 * editor separately and prints the string value as a label. ReadData loads the properties from
 * XML, and SetParent attaches the child entities.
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
    public sealed class EditableDropDownListPracticianElement : ValueSourceElement
    {
        private ValueSource m_NomenclatureValue; // valeur Nomenclature Praticien
        private ValueSource m_StringValue;  // valeur du texte modifiable liée au praticien sélectionné
        private ValueSource m_IntValue; // valeur Entier référence Praticien
        /// <summary>
        /// Optional; written as fm-enable using its Angular expression.
        /// </summary>
        private Expression m_IsEnable;
        private TranslatedString m_HintText;
        /// <summary>
        /// Written as fm-change only when the call has a Function.
        /// </summary>
        private FunctionCall m_OnItemSelected;
        /// <summary>
        /// Emitted as fm-free-entry with true or false; ReadData defaults it to false.
        /// </summary>
        private bool m_FreeEntry;
        /// <summary>
        /// Written by enum name; ReadData falls back to Default.
        /// </summary>
        private NomenclatureItemSortingType m_SortingType;

        public override int GetHeight()
        {
            return DROPDOWNLIST_HEIGHT;
        }

        /// <summary>
        /// Overridden with an empty body, so this element adds no preparation step of its own.
        /// </summary>
        protected override void InternalPrepare()
        {
        }

        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            // All three sources must be model sources; any other kind skips rendering entirely.
            if (this.NomenclatureValue is ModelValueSource && this.StringValue is ModelValueSource && this.IntValue is ModelValueSource)
            {
                NomenclatureModelField nomenclatureField = (this.NomenclatureValue as ModelValueSource).Field as NomenclatureModelField;
                StringModelField stringField = (this.StringValue as ModelValueSource).Field as StringModelField;
                IntegerReferenceModelField intField = (this.IntValue as ModelValueSource).Field as IntegerReferenceModelField;

                // An integer reference whose Source is not Practician is rejected like a missing
                // field, so nothing is written.
                if (nomenclatureField != null && stringField != null && intField != null && intField.Source == IntegerReferenceSource.Practician)
                {
                    writer.WriteStartElement("fm-editabledropdown-list-practician");
                    writer.WriteAttributeString("data-element-id", this.Id.ToString("N"));
                    writer.WriteAttributeString("fm-sorting-type", this.SortingType.ToString());
                    writer.WriteAttributeString("fm-width", availableWidth.ToString());
                    // Requires the nomenclature field to have a Nomenclature; its id is written
                    // here through Contracts.Convention.FormatGuid and again below with format N
                    // inside the options path.
                    writer.WriteAttributeString("fm-nomenclature", Contracts.Convention.FormatGuid(nomenclatureField.Nomenclature.Id));
                    writer.WriteAttributeString("fm-nomenclature-model", $"data.model.{nomenclatureField.FilteredName}.value");
                    writer.WriteAttributeString("fm-int-model", $"data.model.{intField.FilteredName}.value");
                    writer.WriteAttributeString("fm-string-model", $"data.model.{stringField.FilteredName}.value");
                    // Both the errors path and the mandatory flag come from the string field, as
                    // in EditableDropDownListElement.
                    writer.WriteAttributeString("fm-custom-errors", $"data.model.{stringField.FilteredName}.errors");
                    writer.WriteAttributeString("fm-free-entry", this.FreeEntry ? "true" : "false");
                    writer.WriteAttributeString("fm-options", $"nomenclatures.{nomenclatureField.Nomenclature.Id:N}.items");
                    writer.WriteAttributeString("fm-mandatory", stringField.Mandatory ? "true" : "false");
                    // Written unconditionally here, whereas EditableDropDownListElement writes it
                    // only for Practician nomenclatures.
                    writer.WriteAttributeString("fm-label-format", nomenclatureField.PracticianLabelFormat.ToString());
                    if (this.OnItemSelected != null && this.OnItemSelected.Function != null)
                    {
                        writer.WriteAttributeString("fm-change", this.OnItemSelected.GetJavascriptFunctionDeclaration());
                    }
                    // The placeholder is only written when a hint text with a French value exists.
                    if (this.HintText != null && !string.IsNullOrEmpty(this.HintText.French))
                        writer.WriteAttributeString("fm-placeholder", this.HintText.French);
                    if (this.IsEnable != null)
                        writer.WriteAttributeString("fm-enable", this.IsEnable.GetAngularExpression());
                    if (context.Readonly)
                        writer.WriteAttributeString("fm-readonly", "fm-readonly");
                    // One focus event per bound field, each named after the field's Name; a string
                    // field named Note gives focus_Note.
                    writer.WriteAttributeString("fm_focusable_event_nom", "focus_" + nomenclatureField.Name);
                    writer.WriteAttributeString("fm_focusable_event_str", "focus_" + stringField.Name);
                    writer.WriteAttributeString("fm_focusable_event_int", "focus_" + intField.Name);
                    writer.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Each field is resolved separately, so a source that does not resolve only leaves its
        /// local value null; the label uses the string value alone.
        /// </summary>
        protected override Forms.Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, ModelEditorBase model, int availableWidth)
        {
            NomenclatureItemBase nomenclatureValue = null;
            int? intValue = null;
            string stringValue = null;
            
            if (this.NomenclatureValue is ModelValueSource)
            {
                NomenclatureModelField nomenclatureField = (this.NomenclatureValue as ModelValueSource).Field as NomenclatureModelField;
                if (nomenclatureField != null)
                {
                    // First throws when the model has no editor for the field, and the cast throws
                    // when the editor has another type.
                    NomenclatureModelFieldEditor nomenclatureEditor = (NomenclatureModelFieldEditor)model.Fields.Where(f => f.Descriptor == nomenclatureField).First();
                    nomenclatureValue = nomenclatureEditor.Value;
                }
            }

            if (this.IntValue is ModelValueSource)
            {
                IntegerReferenceModelField intField = (this.IntValue as ModelValueSource).Field as IntegerReferenceModelField;
                // Same Source check as in rendering: a reference whose Source is not Practician is
                // not read.
                if (intField != null && intField.Source == IntegerReferenceSource.Practician)
                {
                    IntegerReferenceModelFieldEditor intFieldEditor = (IntegerReferenceModelFieldEditor)model.Fields.Where(f => f.Descriptor == intField).First();
                    intValue = intFieldEditor.Value;
                }
            }

            if (this.StringValue is ModelValueSource)
            {
                StringModelField stringField = (this.StringValue as ModelValueSource).Field as StringModelField;
                if (stringField != null)
                {
                    StringModelFieldEditor stringEditor = (StringModelFieldEditor)model.Fields.Where(f => f.Descriptor == stringField).First();
                    stringValue = stringEditor.Value;
                }
            }
            // If the string source does not resolve, or its value is null, the label is empty.
            return printingContext.CreateLabel(stringValue ?? string.Empty, null, Theme.InputBackgroundColor, false, false, false);
        }

        internal EditableDropDownListPracticianElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
        {
        }

        /// <summary>
        /// Base call first, then each non-null child entity is attached to this element.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (this.m_NomenclatureValue != null)
                this.m_NomenclatureValue.SetParent(this);
            if (this.m_StringValue != null)
                this.m_StringValue.SetParent(this);
            if (this.m_IntValue != null)
                this.m_IntValue.SetParent(this);
            if (this.m_IsEnable != null)
                this.m_IsEnable.SetParent(this);
            if (this.m_HintText != null)
                this.m_HintText.SetParent(this);
            if (this.m_OnItemSelected != null)
                this.m_OnItemSelected.SetParent(this);
        }

        /// <summary>
        /// Properties are read from named XML children, with FreeEntry defaulting to false and
        /// SortingType to Default, before base.ReadData loads inherited data.
        /// </summary>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            this.m_NomenclatureValue = Entity.ReadEntity<ValueSource>(this, entities, element, "NomenclatureValue");
            this.m_StringValue = Entity.ReadEntity<ValueSource>(this, entities, element, "StringValue");
            this.m_IntValue = Entity.ReadEntity<ValueSource>(this, entities, element, "IntValue");
            this.m_IsEnable = Entity.ReadEntity<Expression>(this, entities, element, "IsEnable");
            this.m_HintText = Entity.ReadEntity<TranslatedString>(this, entities, element, "HintText");
            this.m_OnItemSelected = Entity.ReadEntity<FunctionCall>(this, entities, element, "OnItemSelected");
            this.m_FreeEntry = Entity.ReadBool(this, entities, element, "FreeEntry", false);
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

        /// <summary>
        /// Must resolve to an IntegerReferenceModelField with Source Practician, otherwise the
        /// element neither renders nor reads it when printing.
        /// </summary>
        public ValueSource IntValue
        {
            get
            {
                return this.m_IntValue;
            }
            set
            {
                this.m_IntValue = value;
            }
        }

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
        /// Only passed through as fm-free-entry; nothing else in this class reads it.
        /// </summary>
        public bool FreeEntry
        {
            get
            {
                return this.m_FreeEntry;
            }
            set
            {
                this.m_FreeEntry = value;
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

        /// <summary>
        /// Fixed default width of 200, the same as EditableDropDownListElement.
        /// </summary>
        public override int? DefaultWidth
        {
            get
            {
                return 200;
            }
        }

        /// <summary>
        /// Each Accept overload passes this as the sealed type, so the visitor or switch overload
        /// for EditableDropDownListPracticianElement runs.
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
