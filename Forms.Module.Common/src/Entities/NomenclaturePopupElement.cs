using Forms.Module.Common.Model;
using Forms.Printing;
using System;
using System.Collections.Generic;
using System.Xml;


namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Un élément d'édition pour afficher un bouton de type popup-menu d'une liste de valeurs d'une nomenclature,
    /// lié à une variable strictement typée avec la même nomenclature.
    /// </summary>
    public sealed class NomenclaturePopupElement : SingleValueSourceElement
    {
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // propriétés

        /// <summary>
        /// Le texte du bouton.
        /// </summary>
        public TranslatedString Label
        {
            get { return m_Label; }
            set { m_Label = value; }
        }
        private TranslatedString m_Label;

        /// <summary>
        /// Une fonction appelée quand on clique sur un item de la liste pour le sélectionner dans le popup menu. L'item sélectionné est donné en paramètre.
        /// </summary>
        public FunctionCall OnItemSelected
        {
            get { return m_OnItemSelected; }
            set { m_OnItemSelected = value; }
        }
        private FunctionCall m_OnItemSelected;

        /// <summary>
        /// Une expression booléenne indiquant les items de la liste qui sont affichés ou non (si null, tous les items de la liste sont disponibles dans le popup menu).
        /// </summary>
        public Expression Filter
        {
            get { return m_Filter; }
            set { m_Filter = value; }
        }
        private Expression m_Filter;

        /// <summary>
        /// L'image prédéfinie associée au bouton.
        /// </summary>
        public PredefinedButtonImage PredefinedImage
        {
            get { return m_PredefinedImage; }
            set { m_PredefinedImage = value; }
        }
        private PredefinedButtonImage m_PredefinedImage;

        /// <summary>
        /// Le titre du popup-menu.
        /// </summary>
        public TranslatedString Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }
        private TranslatedString m_Title;

        /// <summary>
        /// Le mode de sélection (sélection simple ou multiple).
        /// </summary>
        public NomenclaturePopupSelectionMode SelectionMode
        {
            get { return m_SelectionMode; }
            set { m_SelectionMode = value; }
        }
        private NomenclaturePopupSelectionMode m_SelectionMode;

        /// <summary>
        /// Une expression booléenne indiquant si le bouton est actif ou non.
        /// </summary>
        public Expression IsClickable
        {
            get { return m_IsClickable; }
            set { m_IsClickable = value; }
        }
        private Expression m_IsClickable;

        /// <summary>
        /// Une expression string représentant une tooltip à afficher lorsqu'on survolle le popup
        /// </summary>
        public Expression Tooltip
        {
            get { return m_Tooltip; }
            set { m_Tooltip = value; }
        }
        private Expression m_Tooltip;

        /// <summary>
        /// The type of sorting to apply to the items of the nomenclature
        /// </summary>
        public NomenclatureItemSortingType SortingType
        {
            get { return m_SortingType; }
            set { m_SortingType = value; }
        }
        private NomenclatureItemSortingType m_SortingType;

        /// <summary>
        /// Represent the type of the popup used
        /// </summary>
        public PopupMode PopupMode
        {
            get { return m_PopupMode; }
            set { m_PopupMode = value; }
        }
        private PopupMode m_PopupMode;

        /// <summary>
        /// Set to True if you want to display the SearchBar, False otherwise
        /// </summary>
        public bool IsSearchEnabled
        {
            get { return m_IsSearchEnabled; }
            set { m_IsSearchEnabled = value; }
        }
        private bool m_IsSearchEnabled;

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // méthodes

        /// <inheritdoc />
        public override void RegisterContext(RegistrationContext registrationContext)
        {
            // Only the filter needs registering. The HTML below refers to it by name as
            // Filter_{Lid}, so this registration and the fm-filter attribute must stay in step.
            if (Filter != null)
            {
                registrationContext.AddFilter(Filter);
            }
        }

        /// <inheritdoc />
        public override int GetHeight()
        {
            // The button has a fixed height of 22 whatever its content. The label is written on a
            // single table row, so it does not grow with the text.
            return BUTTON_HEIGHT;
        }

        /// <inheritdoc />
        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            writer.WriteStartElement("div");                        // début élément div
            // The "N" format writes the Guid as 32 hex digits with no dashes, so it can be used as
            // a plain attribute value.
            writer.WriteAttributeString("data-element-id", Id.ToString("N"));
            if(Tooltip != null)
            {
                writer.WriteAttributeString("fm-custom-tooltip", "fm-custom-tooltip");
                // The tooltip is passed as the string form of the expression, not as a boolean one
                // as with fm-clickable.
                writer.WriteAttributeString("fm-dynamic-tooltip", Tooltip.GetToStringAngularExpression());
            }
            writer.WriteAttributeString("class", "fm_button");      // attribut "class" de l'div
            // The width comes from the layout rather than from DefaultWidth. DefaultWidth is only
            // the value used when the layout gives none.
            writer.WriteAttributeString("style", string.Format("width: {0}px;", availableWidth)); // attribut "style" de l'div     
            // Enum values are written by name, so renaming a member of NomenclatureItemSortingType
            // changes the text the client reads. The same holds for fm-selection-mode and fm-mode
            // below.
            writer.WriteAttributeString("fm-sorting-type", SortingType.ToString());
            // Binding is only emitted for a model value source. Any other source gives a button
            // with no ng-model and no fm-errors, so a selection is not stored.
            if (Value != null && Value is ModelValueSource)
            {
                var valueSource = Value as ModelValueSource;
                var modelField = valueSource.Field;
                writer.WriteAttributeString("ng-model", string.Format("data.model.{0}.value", modelField.FilteredName));
                writer.WriteAttributeString("fm-errors", string.Format("data.model.{0}.errors", modelField.FilteredName));
                // fm-nomenclature-popup is only written when the bound field is typed with a
                // nomenclature that is set. Otherwise the popup has no list to show.
                if (valueSource.Field is NomenclatureModelField)
                {
                    var nomenclature = (valueSource.Field as NomenclatureModelField).Nomenclature;
                    if (nomenclature != null)
                    {
                        writer.WriteAttributeString("fm-nomenclature-popup", Contracts.Convention.FormatGuid(nomenclature.Id));
                    }
                }
            }
            // Both the call and its target function must be set. A call with no function emits no
            // handler.
            if (OnItemSelected != null && OnItemSelected.Function != null)
            {
                writer.WriteAttributeString("fm-item-selected", OnItemSelected.GetJavascriptFunctionDeclaration());
            }
            // When there is no filter the attribute is omitted, and all items of the list stay
            // available.
            if (Filter != null)
            {
                writer.WriteAttributeString("fm-filter", string.Format("Filter_{0}", Filter.Lid));
            }
            if (IsClickable != null)
            {
                writer.WriteAttributeString("fm-clickable", IsClickable.GetAngularExpression());
            }
            // Read-only is decided by the edition context, not by IsClickable. Both attributes may
            // be present together.
            if (context.Readonly)
            {
                writer.WriteAttributeString("fm-readonly", "fm-readonly");
            }
            writer.WriteAttributeString("fm-selection-mode", SelectionMode.ToString());
            writer.WriteAttributeString("fm-mode", this.PopupMode.ToString());
            // Only the French text of the title is written.
            writer.WriteAttributeString("fm-title", Title != null ? Title.French : null);
            // The search bar is only requested when enabled. The attribute is absent rather than
            // "false" otherwise.
            if (IsSearchEnabled)
            {
                writer.WriteAttributeString("fm-searchbar", "true");
            }
            // The centred table keeps the image and the label on one line inside the button div.
            writer.WriteStartElement("table");                      // début éléméent table
            writer.WriteAttributeString("style", "margin: 0px auto;");
            writer.WriteAttributeString("class", "fm_grid");
            writer.WriteStartElement("tr");                         // début élément tr

            // With no predefined image the image cell is left out entirely, so the label cell is
            // the only one.
            if (PredefinedImage != PredefinedButtonImage.None)
            {
                // la cellule de l'image
                writer.WriteStartElement("td");                     // début élément td
                writer.WriteAttributeString("class", "fm_grid_cell");

                writer.WriteStartElement("div");                    // début élément div
                // The switch has no default branch. An image value not listed here produces an
                // empty div with no class.
                switch (PredefinedImage)
                {
                    // images prédéfinies
                    case PredefinedButtonImage.Plus: writer.WriteAttributeString("class", "image_plus_png"); break;
                    case PredefinedButtonImage.Minus: writer.WriteAttributeString("class", "image_minus_png"); break;
                    case PredefinedButtonImage.Edit: writer.WriteAttributeString("class", "image_edit_png"); break;
                    case PredefinedButtonImage.Print: writer.WriteAttributeString("class", "image_print_png"); break;
                    // Delete is shown with the close image.
                    case PredefinedButtonImage.Delete: writer.WriteAttributeString("class", "image_close_png"); break;
                    case PredefinedButtonImage.Refresh: writer.WriteAttributeString("class", "image_refresh_png"); break;
                    case PredefinedButtonImage.Copy: writer.WriteAttributeString("class", "image_copy_png"); break;
                    case PredefinedButtonImage.Erase: writer.WriteAttributeString("class", "image_erase_png"); break;
                }
                writer.WriteEndElement();                           // fin élément div
                writer.WriteEndElement();                           // fin élément td
            }

            // An empty French label leaves out the label cell, so a button with an image only has
            // just the image cell.
            if (Label != null && !string.IsNullOrEmpty(Label.French))
            {
                // la cellule du libellé
                writer.WriteStartElement("td");                     // début élément td
                writer.WriteAttributeString("class", "fm_grid_cell fm_button_label");
                // WriteString escapes the text, so markup in the label is shown literally.
                writer.WriteString(Label.French);
                writer.WriteEndElement();                           // fin élément td
            }

            writer.WriteEndElement();                               // fin élément tr
            writer.WriteEndElement();                               // fin élément table
            writer.WriteEndElement();                               // fin élément div
        }

        /// <inheritdoc />
        protected override Forms.Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, ModelEditorBase model, int availableWidth)
        {
            // Returning null leaves nothing in the PDF for this element.
            return null;
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////

        // constructeur (appelé par la fabrique)
        internal NomenclaturePopupElement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        // établit la relation de parenté pour les enfants
        // (appelé par la fabrique après ReadData)
        internal override void SetParent(Entity parent)
        {
            // The base class is set up first, then each child read in ReadData is attached to this
            // element. PredefinedImage, SelectionMode, SortingType, PopupMode and IsSearchEnabled
            // are values and have no parent.
            base.SetParent(parent);
            if (m_Label != null) m_Label.SetParent(this);
            if (m_OnItemSelected != null) m_OnItemSelected.SetParent(this);
            if (m_Filter != null) m_Filter.SetParent(this);
            if (m_Title != null) m_Title.SetParent(this);
            if (m_IsClickable != null) m_IsClickable.SetParent(this);
            if (m_Tooltip != null) m_Tooltip.SetParent(this);
        }

        // initialisation après lecture de l'élément XML
        // (appelé par la fabrique)
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Each setting falls back to the default given here when it is absent from the XML.
            // For example, a missing SelectionMode gives SimpleSelection, and a missing PopupMode
            // gives Classic.
            m_Label = ReadEntity<TranslatedString>(this, entities, element, "Label", null);
            m_OnItemSelected = ReadEntity<FunctionCall>(this, entities, element, "OnItemSelected", null);
            m_Filter = ReadEntity<Expression>(this, entities, element, "Filter", null);
            m_PredefinedImage = ReadEnum<PredefinedButtonImage>(this, entities, element, "PredefinedImage", PredefinedButtonImage.None);
            m_Title = ReadEntity<TranslatedString>(this, entities, element, "Title", null);
            m_SelectionMode = ReadEnum<NomenclaturePopupSelectionMode>(this, entities, element, "SelectionMode", NomenclaturePopupSelectionMode.SimpleSelection);
            m_IsClickable = ReadEntity<Expression>(this, entities, element, "IsClickable", null);
            m_Tooltip = ReadEntity<Expression>(this, entities, element, "Tooltip", null);
            m_SortingType = ReadEnum<NomenclatureItemSortingType>(this, entities, element, "SortingType", NomenclatureItemSortingType.Default);
            m_PopupMode = ReadEnum<PopupMode>(this, entities, element, "PopupMode", PopupMode.Classic);
            m_IsSearchEnabled = ReadBool(this, entities, element, "IsSearchEnabled", false);
            // The base data is read last, after this element's own settings.
            base.ReadData(entities, element);
        }

        /// <inheritdoc />
        public override int? DefaultWidth { get { return 100; } }

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Accepte un IEntityVisitor.
        /// </summary>
        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Accepte un IEntitySwitch.
        /// </summary>
        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        /// <summary>
        /// Accepte un IValueSourceElementVisitor.
        /// </summary>
        public override void Accept(IValueSourceElementVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Accepte un IElementVisitor.
        /// </summary>
        public override void Accept(IElementVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Accepte un IValueSourceElementSwitch.
        /// </summary>
        public override T Accept<T>(IValueSourceElementSwitch<T> s)
        {
            return s.Get(this);
        }

        /// <summary>
        /// Accepte un IElementSwitch.
        /// </summary>
        public override T Accept<T>(IElementSwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
