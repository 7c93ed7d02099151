/*
 * Renders a single-select list over a multi-level nomenclature. For editing it writes an
 * fm-hierarchicaldropdown-list tag, and for PDF output it prints the selected item's title. Like
 * the flat list, it produces output only when bound to a nomenclature model field, and an optional
 * filter registered through RegisterContext narrows the options. Unlike the flat list, it also
 * passes the filter function to the client as a separate attribute. It has no parent-item
 * restriction and no practician handling.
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
    /// Element de formulaire correspondant à une liste déroulante hiérarchique (plusieurs niveaux de nomenclature)
    /// </summary>
    public sealed class HierarchicalDropDownListElement : SingleValueSourceElement
    {
        public override int GetHeight() => DROPDOWNLIST_HEIGHT;

        #region Enregistrement

        /// <summary>
        /// The filter registered here is the one the HTML refers to as Filter_{Lid}.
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
        /// Writes nothing unless the value is a model binding to a nomenclature field.
        /// </summary>
        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            if (Value is ModelValueSource)
            {
                var field = ( (ModelValueSource) Value ).Field as NomenclatureModelField;
                if (field != null)
                {
                    writer.WriteStartElement("fm-hierarchicaldropdown-list");
                    writer.WriteAttributeString("data-element-id", Id.ToString("N"));

                    writer.WriteAttributeString("fm-sorting-type", this.SortingType.ToString());
                    
                    writer.WriteAttributeString("fm-width", availableWidth.ToString());

                    writer.WriteAttributeString("fm-model", string.Format("data.model.{0}.value", field.FilteredName));
                    writer.WriteAttributeString("fm-custom-errors", string.Format("data.model.{0}.errors", field.FilteredName));
                    // Without a filter, the client gets the whole item list. With a filter whose
                    // Lid is 7, it gets fm_preparenomenclature(nomenclatures.{id}.items,
                    // Filter_7), plus an fm-filter attribute set to Filter_7.
                    if (Filter == null)
                    {
                        writer.WriteAttributeString("fm-options", string.Format("nomenclatures.{0:N}.items", field.Nomenclature.Id));
                    }
                    else
                    {
                        writer.WriteAttributeString("fm-options", string.Format("fm_preparenomenclature(nomenclatures.{0:N}.items, Filter_{1})", field.Nomenclature.Id, Filter.Lid));
                        writer.WriteAttributeString("fm-filter", string.Format("Filter_{0}", Filter.Lid));
                    }

                    writer.WriteAttributeString("fm-mandatory", field.Mandatory ? "true" : "false");

                    if (OnItemSelected != null && OnItemSelected.Function != null)
                    {
                        writer.WriteAttributeString("fm-change", OnItemSelected.GetJavascriptFunctionDeclaration());
                    }

                    // HintText is optional; the placeholder is only written when it has French text.
                    if (HintText != null && !string.IsNullOrEmpty(HintText.French))
                    {
                        writer.WriteAttributeString("fm-placeholder", HintText.French);
                    }

                    // Read-only comes only from the edition context, not from the field type.
                    if (context.Readonly)
                    {
                        writer.WriteAttributeString("fm-readonly", "fm-readonly");
                    }

                    if (IsEnable != null)
                    {
                        writer.WriteAttributeString("fm-enable", IsEnable.GetAngularExpression());
                    }

                    // Only the focus event is written; this list has no first-item selection
                    // event.
                    writer.WriteAttributeString("fm_focusable_event", "focus_" + field.Name);
                    writer.WriteEndElement();
                }
            }
        }
                
		/// <summary>
		/// Prints the title of the selected item on the input background colour. It prints an empty
		/// label when nothing is selected or the editor is not a nomenclature editor, and it
		/// returns null when the value is unbound.
		/// </summary>
		protected override Printing.Element InternalGeneratePdf( EditionContext editionContext , PrintingContext printingContext , Common.Model.ModelEditorBase model , int availableWidth )
        {
			if ( Value is ModelValueSource )
			{
				var field = ( (ModelValueSource) Value ).Field;
				if ( field != null )
				{
					// First throws InvalidOperationException when no editor matches this field.
					var editor = model.Fields.Where( f => f.Descriptor == field ).First();

					string value = "";

					if ( editor is NomenclatureModelFieldEditor )
					{
						var item = ( (NomenclatureModelFieldEditor) editor ).Value;
						if ( item != null )
						{
							value = item.Title;
						}
					}

					return printingContext.CreateLabel( value ?? string.Empty , null , Theme.InputBackgroundColor );
				}
			}

			return null;
		}

        #endregion

        internal HierarchicalDropDownListElement( Dictionary<Guid,Entity> entities , Guid id )
            : base( entities , id )
        {
        }

        /// <summary>
        /// After the base call, re-parents each optional child entity to this element and skips
        /// nulls.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent( parent );

            if ( this.m_HintText != null ) this.m_HintText.SetParent( this );
            if ( this.m_OnItemSelected != null ) this.m_OnItemSelected.SetParent( this );
            if ( this.m_Filter != null ) this.m_Filter.SetParent( this );
            if (this.m_IsEnable != null) this.m_IsEnable.SetParent(this);
        }

        /// <summary>
        /// Uses the same defaults as the flat list, without a parent-item setting.
        /// </summary>
        internal override void ReadData( Dictionary<Guid,Entity> entities , XmlElement element )
        {
            this.m_HintText = ReadEntity<TranslatedString>( this , entities , element , "HintText" , null );
            this.m_OnItemSelected = ReadEntity<FunctionCall>( this , entities , element , "OnItemSelected" , null );
            this.m_Filter = ReadEntity<Expression>( this , entities , element , "Filter" , null );
            this.m_IsEnable = ReadEntity<Expression>( this , entities , element , "IsEnable" , null );
            this.m_SortingType = ReadEnum<NomenclatureItemSortingType>(this, entities, element, "SortingType", NomenclatureItemSortingType.Default);
            
            // On appelle la base pour la lecture des attributs en dernier pour avoir initialisé les listes déroulantes
            base.ReadData(entities, element);
        }

	    /// <summary>
	    /// These are backing fields that ReadData fills and the setters can replace.
	    /// </summary>
	    private TranslatedString m_HintText;

        private FunctionCall m_OnItemSelected;

        private Expression m_Filter;

        private Expression m_IsEnable;
        
        private NomenclatureItemSortingType m_SortingType;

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

        #region Visiteurs

        /// <summary>
        /// Double dispatch, the same as in the other elements.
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
        /// Declares a default width of 200, the same as the flat list.
        /// </summary>
        public override int? DefaultWidth => 200;

        #endregion
    }
}
