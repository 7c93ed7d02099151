/*
 * Renders a single-select list bound to a nomenclature model field. For the editing page it writes
 * an fm-dropdown-list tag, and for PDF output it builds a plain text label. The option list is a
 * client expression built from the field's nomenclature items, narrowed by an optional parent item
 * and then by an optional filter, which RegisterContext hands to the registration context.
 * Practician nomenclatures are handled in both outputs: the HTML gets a label format, and the
 * print looks up a practician label. ReadData loads the settings, and SetParent attaches them to
 * this element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Common.Model;
using Forms.Module.Common.Nomenclature;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Element de formulaire correspondant à une liste déroulante
    /// </summary>
    public sealed class DropDownListElement : SingleValueSourceElement
    {
        /// <summary>
        /// Uses the same fixed dropdown height constant as the hierarchical list.
        /// </summary>
        public override int GetHeight() => DROPDOWNLIST_HEIGHT;

        #region Enregistrement

        /// <summary>
        /// Only the filter is registered. The HTML refers to it through its Lid as Filter_{Lid}.
        /// </summary>
        public override void RegisterContext(RegistrationContext registrationContext)
        {
            if (Filter != null)
            {
                registrationContext.AddFilter(Filter);
            }
        }
        
        #endregion

        #region Overrides

        /// <summary>
        /// Writes nothing at all unless the value is bound to a model field of nomenclature type,
        /// so the whole element depends on that binding.
        /// </summary>
        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            if (Value is ModelValueSource)
            {
                var field = ( (ModelValueSource) Value ).Field as NomenclatureModelField;
                if (field != null)
                {
                    writer.WriteStartElement("fm-dropdown-list");
                    writer.WriteAttributeString("data-element-id", Id.ToString("N"));
                    
                    writer.WriteAttributeString( "fm-sorting-type", this.SortingType.ToString() );
                    
                    // The list receives the width it was given, written as a plain integer string.
                    writer.WriteAttributeString("fm-width", availableWidth.ToString());

                    writer.WriteAttributeString("fm-model", string.Format("data.model.{0}.value", field.FilteredName));
                    writer.WriteAttributeString("fm-custom-errors", string.Format("data.model.{0}.errors", field.FilteredName));
                    writer.WriteAttributeString("fm-nomenclature", field.Nomenclature.Id.ToString("N"));
                    if (field.Nomenclature != null && field.Nomenclature.Type == NomenclatureType.Practician)
                    {
                        // Practician items get the field's label format, the same format the print
                        // path passes to GetPracticianLabel.
                        writer.WriteAttributeString("fm-label-format", field.PracticianLabelFormat.ToString());
                    }
                    // The option expression is built in layers. With a parent item and a filter
                    // whose Lid is 7, nomenclatures.{id}.items first becomes
                    // fm_preparesousnomenclature(..., parentExpr). That result is then wrapped as
                    // fm_preparenomenclature(fm_preparesousnomenclature(...), Filter_7).
                    var options = string.Format("nomenclatures.{0:N}.items", field.Nomenclature.Id);
                    if (ParentNomenclatureItem != null)
                    {
                        options = string.Format("fm_preparesousnomenclature({0:N}, {1})", options, ParentNomenclatureItem.GetAngularExpression());
                    }
                    if (Filter == null)
                    {
                        writer.WriteAttributeString("fm-options", options);
                    }
                    else
                    {
                        writer.WriteAttributeString("fm-options", string.Format("fm_preparenomenclature({0}, Filter_{1})", options, Filter.Lid));
                    }

                    // Mandatory is written as the literal string "true" or "false", not as a flag
                    // attribute.
                    writer.WriteAttributeString("fm-mandatory", field.Mandatory ? "true" : "false");

                    if (OnItemSelected != null && OnItemSelected.Function != null)
                    {
                        writer.WriteAttributeString("fm-change", OnItemSelected.GetJavascriptFunctionDeclaration());
                    }

                    // A dropdown whose XML lacks HintText emits no placeholder.
                    if (HintText != null && !string.IsNullOrEmpty(HintText.French))
                    {
                        writer.WriteAttributeString("fm-placeholder", HintText.French);
                    }

                    if (IsEnable != null)
                    {
                        writer.WriteAttributeString("fm-enable", IsEnable.GetAngularExpression());
                    }

                    // Only the edition context makes this list read-only; unlike the checkbox, it
                    // does not check for a computed field.
                    if (context.Readonly)
                    {
                        writer.WriteAttributeString("fm-readonly", "fm-readonly");
                    }

                    writer.WriteAttributeString("fm_focusable_event", "focus_" + field.Name);
                    // A second event name, next to the focus one, is derived from the field name
                    // for selecting the first item. The hierarchical list does not write it.
                    writer.WriteAttributeString("fm_select_event", "selectFirstItem_" + field.Name);
                    writer.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Prints the selected item's text on the theme's input background colour. It returns null
        /// when the value is not bound to a model field or the field is null.
        /// </summary>
        protected override Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, Common.Model.ModelEditorBase model, int availableWidth)
        {
            if (Value is ModelValueSource)
            {
                var field = ( (ModelValueSource) Value ).Field;
                if (field != null)
                {
                    // First throws InvalidOperationException when no editor has this field as its
                    // Descriptor.
                    var editor = model.Fields.Where( f => f.Descriptor == field ).First();

                    // The value starts empty, so no selection, or an editor that is not a
                    // nomenclature editor, prints an empty label.
                    string value = "";

                    if (editor is NomenclatureModelFieldEditor)
                    {
                        NomenclatureItemBase item = ((NomenclatureModelFieldEditor) editor).Value;
                        if (item != null)
                        {
                            if (item.Nomenclature.Type == NomenclatureType.Practician)
                            {
                                // The item's "id" field is read with an as-cast. When it is
                                // missing or not a boxed int, the result is null and the item's
                                // Title is printed instead.
                                var printingPraticianNumber = item.GetFieldValue("id") as int?;
                                if (printingPraticianNumber.HasValue)
                                {
                                    value = editionContext.GetPracticianLabel(printingPraticianNumber.Value,
                                        ((NomenclatureModelField) field).PracticianLabelFormat);
                                }
                                else
                                {
                                    value = item.Title;
                                }
                            }
                            else
                            {
                                value = item.Title;
                            }
                        }
                    }

                    // The ?? guard turns a null Title into an empty string before printing.
                    return printingContext.CreateLabel( value ?? string.Empty , null , Theme.InputBackgroundColor );
                }
            }

            return null;
        }

        #endregion

        internal DropDownListElement( Dictionary<Guid,Entity> entities , Guid id )
            : base( entities , id )
        {
        }

        /// <summary>
        /// Re-parents each optional child to this element, the parent-item expression included, and
        /// skips nulls.
        /// </summary>
        internal override void SetParent( Entity parent )
        {
            base.SetParent( parent );

            if ( this.m_HintText != null ) this.m_HintText.SetParent( this );
            if ( this.m_OnItemSelected != null ) this.m_OnItemSelected.SetParent( this );
            if ( this.m_Filter != null ) this.m_Filter.SetParent( this );
            if (this.m_IsEnable != null) this.m_IsEnable.SetParent(this);
            if (this.m_ParentNomenclatureItem != null) this.m_ParentNomenclatureItem.SetParent(this);
        }

        /// <summary>
        /// Each setting falls back to a default when absent: no hint, callback, filter, enable or
        /// parent-item expression, and the Default sorting type.
        /// </summary>
        internal override void ReadData( Dictionary<Guid,Entity> entities , XmlElement element )
        {
            this.m_HintText = ReadEntity<TranslatedString>( this , entities , element , "HintText" , null );
            this.m_OnItemSelected = ReadEntity<FunctionCall>( this , entities , element , "OnItemSelected" , null );
            this.m_Filter = ReadEntity<Expression>( this , entities , element , "Filter" , null );
            this.m_IsEnable = ReadEntity<Expression>( this , entities , element , "IsEnable" , null );
            this.m_SortingType = ReadEnum<NomenclatureItemSortingType>(this, entities, element, "SortingType", NomenclatureItemSortingType.Default);
            this.m_ParentNomenclatureItem = ReadEntity<Expression>(this, entities, element, "ParentNomenclatureItem", null);

            // On appelle la base pour la lecture des attributs en dernier pour avoir initialisé les listes déroulantes
            base.ReadData(entities, element);

        }

        private TranslatedString m_HintText;

        private FunctionCall m_OnItemSelected;

        private Expression m_Filter;

        private Expression m_IsEnable;

        /// <summary>
        /// Written to the HTML as its enum name through ToString.
        /// </summary>
        private NomenclatureItemSortingType m_SortingType;

        /// <summary>
        /// When set, its Angular expression is passed with the option list to
        /// fm_preparesousnomenclature.
        /// </summary>
        private Expression m_ParentNomenclatureItem;

        /// <summary>
        /// Texte d'aide pour l'utilisateur (lorsque la liste déroulante est vide, on affiche ce texte)
        /// </summary>
        public TranslatedString HintText
        {
            get { return this.m_HintText; }
            set { this.m_HintText = value; }
        }

        /// <summary>
        /// Fonction appelée lorsque la valeur saisie dans la liste déroulante est modifiée
        /// </summary>
        public FunctionCall OnItemSelected
        {
            get { return this.m_OnItemSelected; }
            set { this.m_OnItemSelected = value; }
        }

        /// <summary>
        /// Filtre qui limite les valeurs affichées dans la liste déroulante
        /// </summary>
        public Expression Filter
        {
            get { return this.m_Filter; }
            set { this.m_Filter = value; }
        }

        /// <summary>
        /// Expression de validité du champ
        /// </summary>
        public Expression IsEnable
        {
            get { return this.m_IsEnable; }
            set { this.m_IsEnable = value; }
        }

        /// <summary>
        /// Renvoie ou définit le mode de tri de la liste déroulante
        /// </summary>
        public NomenclatureItemSortingType SortingType
        {
            get { return this.m_SortingType; }
            set { this.m_SortingType = value; }
        }

        /// <summary>
        /// Expression renvoyant l'élement nomenclature parent à filtrer
        /// </summary>
        public Expression ParentNomenclatureItem
        {
            get { return this.m_ParentNomenclatureItem; }
            set { this.m_ParentNomenclatureItem = value; }
	    }

        #region Visiteurs

        /// <summary>
        /// Double dispatch to the visitors and switches, the same as in the other elements.
        /// </summary>
        public override void Accept( IEntityVisitor visitor )
        {
            visitor.Visit( this );
        }
        
        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept( IValueSourceElementVisitor visitor )
        {
            visitor.Visit( this );
        }

        public override void Accept( IElementVisitor visitor )
        {
            visitor.Visit( this );
        }

        public override T Accept<T>(IValueSourceElementSwitch<T> s)
        {
            return s.Get(this);
        }

        public override T Accept<T>(IElementSwitch<T> s)
        {
            return s.Get(this);
        }

        /// <summary>
        /// A default width of 200, where the checkbox declares none.
        /// </summary>
        public override int? DefaultWidth => 200;

        #endregion
    }
}
