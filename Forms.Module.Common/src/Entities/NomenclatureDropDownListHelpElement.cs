using System.Xml;
using System;
using System.Collections.Generic;
using Forms.Module.Common.Model;
using Forms.Printing;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Un element d'edition pour afficher une dropdown list d'une nomenclature.
    /// </summary>
    public sealed class NomenclatureDropDownListHelpElement : ContainableElement
    {
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // propriétés


        /// <summary>
        /// Une expression booléenne indiquant les items de la liste déroulante qui sont affichés ou non (si null, tous les items de la liste sont disponibles dans le popup menu).
        /// </summary>
        public Expression Filter
        {
            get { return m_Filter; }
            set { m_Filter = value; }
        }
        private Expression m_Filter;

        /// <summary>
        /// Une nomenclature.
        /// </summary>
        public Nomenclature Nomenclature
        {
            get { return m_Nomenclature; }
            set { m_Nomenclature = value; }
        }
        private Nomenclature m_Nomenclature;

        /// <summary>
        /// Une fonction appelée quand on clique sur un item de la liste pour le sélectionner dans le popup menu. L'item sélectionné est donné en paramètre.
        /// </summary>
        public FunctionCall OnItemSelected
        {
            get { return m_OnItemSelected; }
            set { m_OnItemSelected = value; }
        }
        private FunctionCall m_OnItemSelected;


        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // méthodes

        /// <inheritdoc />
        public override void RegisterContext(RegistrationContext registrationContext)
        {
            // Registering the nomenclature makes nomenclatures.{id} available to the ng-options
            // expression below. Without it the list would be empty.
            if (this.Nomenclature != null)
            {
                registrationContext.AddNomenclature(this.Nomenclature);
            }
            // The filter is registered as Filter_<Lid>, the function that the ng-options
            // expression below passes the items through.
            if (this.Filter != null)
            {
                registrationContext.AddFilter(this.Filter);
            }
        }

        /// <summary>
        /// Reset the height to 0
        /// </summary>
        /// <returns>The height of the element</returns>
        public override int GetHeight()
        {
            // A height of 0 keeps this element from taking vertical space in the layout computed
            // from GetHeight.
            return 0;
        }

        /// <inheritdoc />
        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            // The dropdown is bound to a scope variable named after the element Id, not to a model
            // field. Each element therefore gets its own variable, for example fake_ followed by
            // 32 hex digits, and the selection is not saved in the form data.
            var variableName = string.Format("fake_{0:N}", this.Id);
            writer.WriteStartElement("select"); // début élément select
            writer.WriteAttributeString("data-element-id", this.Id.ToString("N"));
            writer.WriteAttributeString("class", "fm_dropdownlist");
            writer.WriteAttributeString("style", String.Format("width: {0}px;", availableWidth));
            if (context.Readonly)
            {
                writer.WriteAttributeString("fm-readonly", "fm-readonly");
            }
            writer.WriteAttributeString("ng-model", variableName);
            // The value of each option is the item $id and its text is $title. Ordering by $index
            // keeps the items in their order within the nomenclature rather than in key order. A
            // filter keeps only the items for which it is true.
            var items = String.Format("nomenclatures.{0}.items", Forms.Module.Contracts.Convention.FormatGuid(this.Nomenclature.Id));
            if (this.Filter != null)
            {
                items = String.Format("fm_preparenomenclature({0}, Filter_{1})", items, this.Filter.Lid);
            }
            writer.WriteAttributeString("ng-options", String.Format("item.$id as item.$title for (key, item) in {0} | orderBy:'$index'", items));
            if (OnItemSelected != null && OnItemSelected.Function != null)
            {
                // currentNomenclature holds the selected item only while the function runs and is
                // reset to null afterwards. The function must read it synchronously.
                writer.WriteAttributeString("ng-change", string.Format("currentNomenclature = fm_ex_nomenclature_item('{0:N}', {1}); {2}; currentNomenclature = null", this.Nomenclature.Id, variableName, OnItemSelected.GetJavascriptFunctionDeclaration()));
            }
            // Writing an empty string makes XmlWriter close the start tag, so the element ends
            // with a full </select>. A self-closing <select/> would not be closed in HTML.
            writer.WriteString(string.Empty); // element vide
            writer.WriteEndElement(); // fin élément select
        }

        /// <inheritdoc />
        protected override Forms.Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, ModelEditorBase model, int availableWidth)
        {
            // l'élément est transparent pour le pdf (rend vide)
            return null;
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////

        // constructeur (appelé par la fabrique)
        internal NomenclatureDropDownListHelpElement(Dictionary<Guid, Entity> entities, Guid id) :
            base(entities, id)
        {
        }

        // établit la relation de parenté pour les enfants
        // (appelé par la fabrique après ReadData)
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // Nomenclature is only referenced, so only the function call and the filter are
            // attached to this element.
            if (m_OnItemSelected != null) m_OnItemSelected.SetParent(this);
            if (m_Filter != null) m_Filter.SetParent(this);
        }

        // initialisation après lecture de l'élément XML
        // (appelé par la fabrique)
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // A missing Nomenclature leaves null here, yet GenerateHtmlContent uses its Id, so the
            // XML is expected to provide one.
            m_Nomenclature = ReadEntity<Nomenclature>(this, entities, element, "Nomenclature", null);
            m_OnItemSelected = ReadEntity<FunctionCall>(this, entities, element, "OnItemSelected", null);
            m_Filter = ReadEntity<Expression>(this, entities, element, "Filter", null);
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
        /// Accepte un IElementVisitor.
        /// </summary>
        public override void Accept(IElementVisitor visitor)
        {
            visitor.Visit(this);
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
