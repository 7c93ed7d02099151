/*
 * Renders a model-bound checkbox in two forms. For the editing page it writes an fm-checkbox tag
 * whose attributes carry the Angular binding, the label, the styles and the callbacks. For PDF
 * output it builds a stack of a checked or unchecked icon beside a label. Both forms read the same
 * settings, which ReadData loads from the element's XML node before the base class reads its own
 * data, and which SetParent attaches to this element as owner. The label can be static French text
 * or a dynamic expression. Its style can switch to a second style once the box is checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Element de formulaire correspondant à une case à cocher
    /// </summary>
    public sealed class CheckboxElement : SingleValueSourceElement
    {
        /// <summary>
        /// The height is a fixed constant that does not depend on the label or on the available
        /// width.
        /// </summary>
        public override int GetHeight() => CHECKBOX_HEIGHT;

	    /// <summary>
	    /// Writes one fm-checkbox element and does not use availableWidth, view or forTouchDevice.
	    /// Each attribute is written only when its setting is present, so an unset option adds
	    /// nothing to the tag.
	    /// </summary>
	    protected override void GenerateHtmlContent( XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer )
		{
			writer.WriteStartElement( "fm-checkbox" );
			// The "N" format writes the Guid as 32 hex digits with no hyphens.
			writer.WriteAttributeString( "data-element-id" , this.Id.ToString( "N" ) );

		    if (this.WrapLabel)
		    {
		        writer.WriteAttributeString("fm-wrap", "fm-wrap");
		    }

			// When the element has its own container, the alignment becomes CSS margins on a table
			// box. Left is the default and gives (0px, auto), center gives (auto, auto) and right
			// gives (auto, 0px).
			if ( !omitContainer )
			{
				var mgLeft = "0px";
				var mgRight = "auto";
				if ( HorizontalAlignment.HasValue )
				{
					// The alignment is a number, so it is compared within HAlign.epsilon rather
					// than for exact equality, and a value slightly off still counts as centered
					// or right.
					if ( Math.Abs( HorizontalAlignment.Value - HAlign.center ) <= HAlign.epsilon )
					{
						mgLeft = "auto";
						mgRight = "auto";
					}
					if ( Math.Abs( HorizontalAlignment.Value - HAlign.right ) <= HAlign.epsilon )
					{
						mgLeft = "auto";
						mgRight = "0px";
					}
				}
				writer.WriteAttributeString( "style" , string.Format( "display: table; margin-left: {0}; margin-right: {1};" , mgLeft , mgRight ) );
			}
			else
			{
				// Without a container only the table display is kept, and no margins are written.
				writer.WriteAttributeString( "style" , string.Format( "display: table;" ) );
			}

			if (UsageText != null && !string.IsNullOrEmpty(UsageText.French))
			{
			    writer.WriteAttributeString("fm-tooltip", UsageText.French);
			}

            // Only a model-bound value gets the model, error, read-only and focus attributes. Any
            // other value source produces a checkbox with none of them.
            if ( this.Value is ModelValueSource )
			{
				var field = ( (ModelValueSource) this.Value ).Field;
				// For a field whose FilteredName is "accepted", this writes
				// data.model.accepted.value, and the next line writes data.model.accepted.errors.
				writer.WriteAttributeString( "fm-model" , string.Format( "data.model.{0}.value" , field.FilteredName ) );
                writer.WriteAttributeString("fm-custom-errors", string.Format("data.model.{0}.errors", field.FilteredName));

                // A computed field is locked in the same way as every field of a read-only
                // edition.
                if (field is ComputedModelField || context.Readonly)
                {
                    writer.WriteAttributeString("fm-readonly", "fm-readonly");
                }

                // The event name is built from Name, not from the FilteredName used in the binding
                // paths above.
                writer.WriteAttributeString( "fm_focusable_event" , "focus_" + field.Name );
			}

		    // The dynamic label takes precedence: when ExpressionLabel is set, the static French
		    // label is not written even if it exists.
		    if ( this.ExpressionLabel != null || !string.IsNullOrEmpty(Label.French) )
		    {
                if (ExpressionLabel != null)
                {
                    var expression = this.ExpressionLabel.GetToStringAngularExpression();
                    // Expressions of string or translated string type are wrapped in
                    // fm_string_to_html. For a nomenclature item, its $title is wrapped instead,
                    // so an expression "x" becomes fm_string_to_html(x.$title). Expressions of any
                    // other type are written unchanged.
                    if (ExpressionLabel.Type == ExpressionType.String || ExpressionLabel.Type == ExpressionType.TranslatedString)
                    {
                        expression = "fm_string_to_html(" + expression + ")";
                    }
                    
                    if (ExpressionLabel.Type == ExpressionType.NomenclatureItem)
                    {
                        expression = "fm_string_to_html(" + expression + ".$title)";
                    }

                    writer.WriteAttributeString(
                        "fm-expression-label",expression
                    );
                }
                else if (!string.IsNullOrEmpty(Label.French))
                {
                    writer.WriteAttributeString("fm-label", Label.French);
                }

                // The normal label class is written only inside the label branch, and a style not
                // listed in the switch writes no class.
                switch (this.Style)
                {
                    case LabelStyle.Normal:
                        writer.WriteAttributeString("fm-label-class", "fm_label_normal");
                        break;
                    case LabelStyle.Important:
                        writer.WriteAttributeString("fm-label-class", "fm_label_important");
                        break;
                    case LabelStyle.Comment:
                        writer.WriteAttributeString("fm-label-class", "fm_label_comment");
                        break;
                    case LabelStyle.NormalLight:
                        writer.WriteAttributeString("fm-label-class", "fm_label_normal_light");
                        break;
                    case LabelStyle.ImportantLight:
                        writer.WriteAttributeString("fm-label-class", "fm_label_important_light");
                        break;
                    case LabelStyle.CommentLight:
                        writer.WriteAttributeString("fm-label-class", "fm_label_comment_light");
                        break;
                    default:
                        break;
                }
		    }
			
		    // The checked-state class is written whenever StyleChecked is on, even when the
		    // checkbox has no label.
		    if (this.StyleChecked)
		    {
                switch (this.StyleCheckedValue)
		        {
                    case LabelStyle.Normal:
                        writer.WriteAttributeString("fm-label-class-on-click", "fm_label_normal");
                        break;
                    case LabelStyle.Important:
                        writer.WriteAttributeString("fm-label-class-on-click", "fm_label_important");
                        break;
                    case LabelStyle.Comment:
                        writer.WriteAttributeString("fm-label-class-on-click", "fm_label_comment");
                        break;
                    case LabelStyle.NormalLight:
                        writer.WriteAttributeString("fm-label-class-on-click", "fm_label_normal_light");
                        break;
                    case LabelStyle.ImportantLight:
                        writer.WriteAttributeString("fm-label-class-on-click", "fm_label_important_light");
                        break;
                    case LabelStyle.CommentLight:
                        writer.WriteAttributeString("fm-label-class-on-click", "fm_label_comment_light");
                        break;
                    default:
                        break;
		        }
            }

			// A FunctionCall whose Function is null is treated as absent, so no fm-change is
			// written.
			if ( this.OnCheck != null && this.OnCheck.Function != null )
			{
				writer.WriteAttributeString( "fm-change" , this.OnCheck.GetJavascriptFunctionDeclaration() );
			}

            if (this.IsEnable != null)
            {
                writer.WriteAttributeString("fm-enable", this.IsEnable.GetAngularExpression());
            }
			
			writer.WriteEndElement();
		}
        	
		/// <summary>
		/// Builds the printed form from the current model value. It returns null, so nothing is
		/// printed, when the value is not bound to a model field or the field is null.
		/// </summary>
		protected override Printing.Element InternalGeneratePdf( EditionContext editionContext , PrintingContext printingContext , Common.Model.ModelEditorBase model , int availableWidth )
		{
			if ( Value is ModelValueSource )
			{
				var field = ( (ModelValueSource) Value ).Field;
				if ( field != null )
				{
					// First needs an editor whose Descriptor is this field; when none matches, it
					// throws InvalidOperationException.
					var editor = model.Fields.Where( f => f.Descriptor == field ).First();

					// Récupère la valeur de la case à cocher
					bool currentValue = false;
					// A plain boolean editor gives its value directly. A computed boolean with no
					// value yet prints as unchecked, and so does any other editor type.
					if ( editor is BooleanModelFieldEditor )
						currentValue = ( (BooleanModelFieldEditor) editor ).Value;
					else if ( editor is ComputedBooleanModelFieldEditor )
						currentValue = ( (ComputedBooleanModelFieldEditor) editor ).Value ?? false;

					var icon = currentValue ? printingContext.CheckedBox : printingContext.UncheckedBox;

					// A missing Label object gives a null static label, so a dynamic label alone
					// is enough for printing.
					var label = this.Label?.French;

                    // A non-null result from the expression replaces the static label; a null
                    // result keeps the static text.
                    if (ExpressionLabel != null)
                    {
                        var ret = this.ExpressionLabel.Evaluate(editionContext,model);
                        if (ret != null)
                        {
                            if (ret is DateTime)
                            {
                                var d = (DateTime) ret;
                                // Dates use the current culture. A value at midnight prints as a
                                // short date ("d"). A value with a time part, such as 14:30, uses
                                // the general short date and time ("g").
                                if (d == d.Date)
                                {
                                    label = d.ToString("d");
                                }
                                else
                                {
                                    label = d.ToString("g");
                                }
                            }
                            else
                            {
                                label = ret.ToString();
                            }
                        }
                    }

                    // The checked style is used only when StyleChecked is on and the box is
                    // actually checked; otherwise Style is used. This matches the two classes
                    // written to the HTML.
                    if (this.StyleChecked && currentValue)
                    {
                        // The icon gets a size argument of 12 and a vertical alignment of 0.5,
                        // which centers it against the label.
                        return new Printing.Stack(
                            new Printing.Drawing(icon, 12d) { VerticalAlignment = 0.5 },
                            printingContext.CreateLabel(label, this.WrapLabel, this.StyleCheckedValue)
                            );
                    }
                    else
                    {
                        return new Printing.Stack(
                            new Printing.Drawing(icon, 12d) {VerticalAlignment = 0.5},
                            printingContext.CreateLabel(label, this.WrapLabel, this.Style)
                            );
                    }
				}
			}

			return null;
		}
				
		internal CheckboxElement( Dictionary<Guid,Entity> entities, Guid id )
			: base( entities , id )
		{
		}

		/// <summary>
		/// After the base call, each optional child entity is re-parented to this element, and null
		/// children are skipped.
		/// </summary>
		internal override void SetParent( Entity parent )
		{
			base.SetParent( parent );

		    if ( this.m_OnCheck != null ) this.m_OnCheck.SetParent( this );
			if ( this.m_Label != null ) this.m_Label.SetParent( this );
			if ( this.m_ExpressionLabel != null ) this.m_ExpressionLabel.SetParent( this );
			if ( this.m_UsageText != null ) this.m_UsageText.SetParent( this );
            if (this.m_IsEnable != null) this.m_IsEnable.SetParent(this);
        }
	    	    
		/// <summary>
		/// Each setting falls back to a default when the XML node lacks it: no callback, labels or
		/// enable expression, both styles Normal, and StyleChecked and WrapLabel off.
		/// </summary>
		internal override void ReadData( Dictionary<Guid,Entity> entities , XmlElement element )
		{
			this.m_OnCheck = ReadEntity<FunctionCall>( this , entities , element , "OnCheck" , null );
			this.m_Label = ReadEntity<TranslatedString>( this , entities , element , "Label" , null );
			this.m_ExpressionLabel = ReadEntity<Expression>( this , entities , element , "ExpressionLabel" , null );
			this.m_UsageText = ReadEntity<TranslatedString>( this , entities , element , "UsageText" , null );
			this.m_StyleChecked = ReadBool( this , entities , element , "StyleChecked" , false );
            this.m_StyleCheckedValue = ReadEnum<LabelStyle>(this, entities, element, "StyleCheckedValue", LabelStyle.Normal);
            this.m_Style = ReadEnum<LabelStyle>( this , entities , element , "Style" , LabelStyle.Normal );
            this.m_IsEnable = ReadEntity<Expression>(this, entities, element, "IsEnable", null);
            this.m_WrapLabel = ReadBool(this, entities, element, "WrapLabel", false);
            
            // On appelle la base pour la lecture des attributs en dernier pour avoir initialisé les listes déroulantes
            base.ReadData(entities, element);

		}

		/// <summary>
		/// These are the backing fields of the public properties. ReadData fills them, and the
		/// setters can replace them.
		/// </summary>
		private FunctionCall m_OnCheck;
		private TranslatedString m_Label;
		private Expression m_ExpressionLabel;
        private TranslatedString m_UsageText;
		private bool m_StyleChecked;
        private LabelStyle m_StyleCheckedValue;
        private LabelStyle m_Style;
        private Expression m_IsEnable;
        private bool m_WrapLabel;

		/// <summary>
		/// Fonction appelée lorsqu'on coche/décoche la case
		/// </summary>
		public FunctionCall OnCheck
		{
			get { return this.m_OnCheck; }
			set { this.m_OnCheck = value; }
		}

		/// <summary>
		/// Libellé de la case à cocher
		/// </summary>
		public TranslatedString Label
		{
			get { return this.m_Label; }
			set { this.m_Label = value; }
		}

		/// <summary>
		/// Libellé dynamique de la case à cocher
		/// </summary>
        public Expression ExpressionLabel
		{
            get { return this.m_ExpressionLabel; }
            set { this.m_ExpressionLabel = value; }
		}

        /// <summary>
        /// Texte d'aide de la case à cocher
        /// </summary>
        public TranslatedString UsageText
        {
            get { return this.m_UsageText; }
            set { this.m_UsageText = value; }
        }

        /// <summary>
        /// Indique si l'on applique un style spécifique lorsque la case à cocher est cochée
        /// </summary>
        public bool StyleChecked
        {
            get { return this.m_StyleChecked; }
            set { this.m_StyleChecked = value; }
        }

        /// <summary>
        /// Style appliqué au libellé de la case à cocher quand elle est à TRUE
        /// </summary>
        public LabelStyle StyleCheckedValue
        {
            get { return this.m_StyleCheckedValue; }
            set { this.m_StyleCheckedValue = value; }
        }

        /// <summary>
        /// Sytle appliqué au libellé de la case à cocher quand elle est à FALSE
        /// </summary>
        public LabelStyle Style
        {
            get { return this.m_Style; }
            set { this.m_Style = value; }
        }

        /// <summary>
        /// Expression pour savoir si la case à cocher est active
        /// </summary>
        public Expression IsEnable
        {
            get { return this.m_IsEnable; }
            set { this.m_IsEnable = value; }
	    }

        /// <summary>
        /// Renvoie ou définit une valeur boolénne indiquant si le libellé de la case à cocher peut être affiché sur plusieurs lignes
        /// </summary>
        public bool WrapLabel
        {
            get { return this.m_WrapLabel; }
            set { this.m_WrapLabel = value; }
        }
        
        #region Overrides

        /// <summary>
        /// Null means this element declares no default width of its own.
        /// </summary>
        public override int? DefaultWidth => null;

        #endregion

        #region Visiteurs
        
        /// <summary>
        /// Double dispatch: each Accept overload hands this concrete type to the visitor or switch,
        /// so callers can branch on the element kind without type tests.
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

        #endregion
    }
}
