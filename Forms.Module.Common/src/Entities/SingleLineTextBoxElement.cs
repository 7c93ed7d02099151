/*
 * Defines a form element for single-line input of text, integer or real values, rendered as an
 * HTML custom element that wraps an input tag, or as a one-line bordered text in PDF output. The
 * type of the bound model field selects the client-side alignment, number format and range or
 * length limits, and in print it selects the alignment and how the value is turned into text.
 * ReadData loads hint, usage text, spell-check, password, enable expression, key handlers and
 * style with defaults; SetParent then links the owned child entities to this element. The Accept
 * overloads dispatch visitors and switches to this concrete type.
 */
namespace Forms.Module.Common.Entities
{
	using System;
	using System.Globalization;
	using System.Xml;
	using System.Collections.Generic;
	using System.Linq;
	using Printing = Forms.Printing;
	using Services = Forms.Module.Contracts.Services;

	public sealed class SingleLineTextBoxElement : SingleValueSourceElement
	{
        public override int GetHeight()
        {
			// A single-line box has a fixed height, independent of any configured value.
			return TEXTBOX_HEIGHT;
        }

		protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
		{
			writer.WriteStartElement("fm-singleline-textbox");
			writer.WriteAttributeString("fm-width", availableWidth.ToString());

			// Unlike the multi-line box, the width is always written and a responsive flag is
			// added instead of dropping the width.
			if (view.ViewType.Equals(ViewType.Responsive))
			{
				writer.WriteAttributeString("fm-responsive", "true");
			}

			writer.WriteAttributeString("data-element-id", this.Id.ToString("N"));
			if (this.HintText != null && !string.IsNullOrEmpty(this.HintText.French))
			{
				writer.WriteAttributeString("fm-placeholder", this.HintText.French);
			}

			// The usage text is emitted here as a tooltip attribute, not as fm-usagetext.
			if (this.UsageText != null && !string.IsNullOrEmpty(this.UsageText.French))
			{
				writer.WriteAttributeString("fm-tooltip-text", this.UsageText.French);
			}

			if (this.Value is ModelValueSource)
			{
				var field = ((ModelValueSource)this.Value).Field;

				writer.WriteAttributeString("fm-model", $"data.model.{field.FilteredName}.value");
				writer.WriteAttributeString("fm-custom-errors", $"data.model.{field.FilteredName}.errors");

				// Integer fields are right-aligned with zero decimals; the computed variant below
				// repeats this but emits no fm-mandatory.
				if (field is IntegerModelField)
				{
					writer.WriteAttributeString("fm-align", "right");
					writer.WriteAttributeString("fm-number-format", "0");

					writer.WriteAttributeString("fm-mandatory", ((IntegerModelField)field).Mandatory ? "true" : "false");
					writer.WriteAttributeString("fm-max", ((IntegerModelField)field).MaxValue.ToString());
					writer.WriteAttributeString("fm-min", ((IntegerModelField)field).MinValue.ToString());
				}
				else if (field is ComputedIntegerModelField)
				{
					writer.WriteAttributeString("fm-align", "right");
					writer.WriteAttributeString("fm-number-format", "0");

					writer.WriteAttributeString("fm-max", ((ComputedIntegerModelField)field).MaxValue.ToString());
					writer.WriteAttributeString("fm-min", ((ComputedIntegerModelField)field).MinValue.ToString());
				}
				else if (field is RealModelField)
				{
					writer.WriteAttributeString("fm-align", "right");
					// Precision sets the decimal count shown by the client, e.g. 2 for a value
					// displayed as 3.14.
					writer.WriteAttributeString("fm-number-format", ((RealModelField)field).Precision.ToString());

					writer.WriteAttributeString("fm-mandatory", ((RealModelField)field).Mandatory ? "true" : "false");
					// Invariant culture always writes a '.' decimal separator, e.g. 12.5 stays
					// "12.5" even when the server culture is French.
					writer.WriteAttributeString("fm-max", ((RealModelField)field).MaxValue.ToString(CultureInfo.InvariantCulture));
					writer.WriteAttributeString("fm-min", ((RealModelField)field).MinValue.ToString(CultureInfo.InvariantCulture));
				}
				else if (field is ComputedRealModelField)
				{
					writer.WriteAttributeString("fm-align", "right");
					writer.WriteAttributeString("fm-number-format", ((ComputedRealModelField)field).Precision.ToString());

					writer.WriteAttributeString("fm-max", ((ComputedRealModelField)field).MaxValue.ToString(CultureInfo.InvariantCulture));
					writer.WriteAttributeString("fm-min", ((ComputedRealModelField)field).MinValue.ToString(CultureInfo.InvariantCulture));
				}
				else if (field is StringModelField)
				{
					writer.WriteAttributeString("fm-mandatory", ((StringModelField)field).Mandatory ? "true" : "false");
					writer.WriteAttributeString("fm-max", ((StringModelField)field).MaxLength.ToString());
					writer.WriteAttributeString("fm-min", ((StringModelField)field).MinLength.ToString());
				}
				else if (field is ComputedStringModelField)
				{
					writer.WriteAttributeString("fm-max", ((ComputedStringModelField)field).MaxLength.ToString());
					writer.WriteAttributeString("fm-min", ((ComputedStringModelField)field).MinLength.ToString());
				}

				// The read-only context is checked first, so a computed field inside a read-only
				// form gets fm-readonly but not fm-iscomputed.
				if (context.Readonly)
				{
					writer.WriteAttributeString("fm-readonly", "fm-readonly");
				}
				else if (field is ComputedModelField)
				{
					writer.WriteAttributeString("fm-readonly", "fm-readonly");
					writer.WriteAttributeString("fm-iscomputed", "fm-iscomputed");
				}

				writer.WriteAttributeString("fm_focusable_event", "focus_" + field.Name);
			}

			writer.WriteAttributeString("fm-spellcheck", this.IsSpellCheckerEnabled.ToString().ToLower());
			if (this.IsEnable != null)
			{
				writer.WriteAttributeString("fm-enable", this.IsEnable.GetAngularExpression());
			}

			if (this.OnLostFocus != null && this.OnLostFocus.Function != null)
			{
				writer.WriteAttributeString("fm-change", this.OnLostFocus.GetJavascriptFunctionDeclaration());
			}

			// The real input tag is written inside the custom element, before any key-handler
			// children.
			writer.WriteStartElement("input");
			if (this.IsPassword)
			{
				writer.WriteAttributeString("type", "password");
			}
			else
			{
				writer.WriteAttributeString("type", "text");
			}

			// The trailing space separates the base class from the style class; a style outside
			// the three cases leaves only the base class.
			var cls = "fm_singlelinetextbox ";
			switch (this.Style)
			{
				case InputStyle.Normal:
					cls += "fm_label_normal";
					break;
				case InputStyle.Important:
					cls += "fm_label_important";
					break;
				case InputStyle.Comment:
					cls += "fm_label_comment";
					break;
			}

			writer.WriteAttributeString("class", cls);
			writer.WriteEndElement();

			if (this.OnKeyDownFunctions != null && this.OnKeyDownFunctions.Length > 0)
			{
				foreach (var keydownfunction in this.OnKeyDownFunctions)
				{
					writer.WriteStartElement("fm-keydownevent");
					writer.WriteAttributeString("fm-keydownevent-function", keydownfunction.FunctionCall.GetJavascriptFunctionDeclaration());
					writer.WriteAttributeString("fm-keydownevent-code", keydownfunction.KeyCode.Value.ToString());
					writer.WriteAttributeString("fm-keydownevent-modifier", keydownfunction.KeyModifier.ToString());
					// Writing empty text closes the start tag, so the element gets an explicit end
					// tag instead of being self-closed, as HTML custom elements require.
					writer.WriteString(string.Empty);
					writer.WriteEndElement();
				}
			}

			writer.WriteEndElement();
		}

		protected override Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, Common.Model.ModelEditorBase model, int availableWidth)
		{
			if (this.Value is ModelValueSource)
			{
				var textAlign = Printing.TextAlignment.Left;

				var field = ((ModelValueSource)this.Value).Field;
				if (field != null)
				{
					// First() throws if no editor in the model has this field as its descriptor.
					var fieldEditor = model.Fields.Where(f => f.Descriptor == field).First();

					var content = "";
					// Numeric editors switch printing to right alignment even when their value is
					// null, in which case an empty right-aligned text is printed.
					if (fieldEditor is Common.Model.RealModelFieldEditor)
					{
						textAlign = Printing.TextAlignment.Right;
						var value = ((Common.Model.RealModelFieldEditor)fieldEditor).Value;
						if (value.HasValue)
						{
							// ToString uses the current culture, unlike the invariant-culture
							// limits written to HTML, so the decimal separator follows the server
							// culture.
							content = value.Value.ToString();
						}
					}
					else if (fieldEditor is Common.Model.ComputedRealModelFieldEditor)
					{
						textAlign = Printing.TextAlignment.Right;
						var value = ((Common.Model.ComputedRealModelFieldEditor)fieldEditor).Value;
						if (value.HasValue)
						{
							content = value.Value.ToString();
						}
					}
					else if (fieldEditor is Common.Model.IntegerModelFieldEditor)
					{
						textAlign = Printing.TextAlignment.Right;
						var value = ((Common.Model.IntegerModelFieldEditor)fieldEditor).Value;
						if (value.HasValue)
						{
							content = value.Value.ToString();
						}
					}
					else if (fieldEditor is Common.Model.ComputedIntegerModelFieldEditor)
					{
						textAlign = Printing.TextAlignment.Right;
						var value = ((Common.Model.ComputedIntegerModelFieldEditor)fieldEditor).Value;
						if (value.HasValue)
						{
							content = value.Value.ToString();
						}
					}
					else if (fieldEditor is Common.Model.StringModelFieldEditor)
					{
						// String values may be null; the null-coalescing step below replaces them
						// with empty text.
						content = ((Common.Model.StringModelFieldEditor)fieldEditor).Value;
					}
					else if (fieldEditor is Common.Model.ComputedStringModelFieldEditor)
					{
						content = ((Common.Model.ComputedStringModelFieldEditor)fieldEditor).Value;
					}

					var font = printingContext.NormalFont;

					// Normal and any other style keep the normal font; only Comment and Important
					// change it.
					switch (this.Style)
					{
						case InputStyle.Comment:
							font = printingContext.ItalicFont;
							break;
						case InputStyle.Important:
							font = printingContext.BoldFont;
							break;
					}

					var text = new Printing.Text(content ?? string.Empty, font, false, Theme.TextSize, Theme.TextColor, textAlign, false);
					// The text block is moved to the matching edge: 0.0 for left-aligned strings
					// and 1.0 for right-aligned numbers.
					text.HorizontalAlignment = textAlign == Printing.TextAlignment.Left ? 0.0 : 1.0;
					return new Printing.Border(text, 1, null, Theme.InputBackgroundColor);
				}
			}

			return null;
		}

		internal SingleLineTextBoxElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
		{
		}

		/// <summary>
		/// After the base class sets this element's parent, each owned child entity is re-parented
		/// to this element; nulls are skipped.
		/// </summary>
		internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);

			if (this.m_HintText != null) this.m_HintText.SetParent(this);
			if (this.m_UsageText != null) this.m_UsageText.SetParent(this);
			if (this.m_OnLostFocus != null) this.m_OnLostFocus.SetParent(this);
			if (this.m_IsEnable != null) this.m_IsEnable.SetParent(this);
			// ReadData defaults this array to empty, so a definition without key handlers iterates
			// nothing here.
			foreach (var el in this.m_OnKeyDownFunctions) el.SetParent(this);
		}

		/// <summary>
		/// Own attributes are read with their defaults (spell check on, password off, Style Normal)
		/// before the base class reads the shared ones.
		/// </summary>
		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
		{
			this.m_HintText = Entity.ReadEntity<TranslatedString>(this, entities, element, "HintText", default(TranslatedString));
			this.m_UsageText = Entity.ReadEntity<TranslatedString>(this, entities, element, "UsageText", default(TranslatedString));
			this.m_OnLostFocus = Entity.ReadEntity<FunctionCall>(this, entities, element, "OnLostFocus", default(FunctionCall));
			this.m_IsSpellCheckerEnabled = Entity.ReadBool(this, entities, element, "IsSpellCheckerEnabled", true);
			this.m_IsPassword = Entity.ReadBool(this, entities, element, "IsPassword", false);
			this.m_IsEnable = Entity.ReadEntity<Expression>(this, entities, element, "IsEnable", default(Expression));
			this.m_OnKeyDownFunctions = Entity.ReadEntities<KeyEventFunctionCall>(this, entities, element, "OnKeyDownFunctions", new KeyEventFunctionCall[0]);
			this.m_Style = Entity.ReadEnum<InputStyle>(this, entities, element, "Style", InputStyle.Normal);

			base.ReadData(entities, element);
		}

		private TranslatedString m_HintText;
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

		private TranslatedString m_UsageText;
		public TranslatedString UsageText
		{

			get
			{
				return this.m_UsageText;
			}

			set
			{
				this.m_UsageText = value;
			}

		}

		private FunctionCall m_OnLostFocus;
		public FunctionCall OnLostFocus
		{

			get
			{
				return this.m_OnLostFocus;
			}

			set
			{
				this.m_OnLostFocus = value;
			}

		}

		private bool m_IsSpellCheckerEnabled;
		public bool IsSpellCheckerEnabled
		{

			get
			{
				return this.m_IsSpellCheckerEnabled;
			}

			set
			{
				this.m_IsSpellCheckerEnabled = value;
			}

		}

		/// <summary>
		/// Selects "password" instead of "text" as the input type, so the browser masks the typed
		/// characters.
		/// </summary>
		private bool m_IsPassword;
		public bool IsPassword
		{

			get
			{
				return this.m_IsPassword;
			}

			set
			{
				this.m_IsPassword = value;
			}

		}

		private Expression m_IsEnable;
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

		private KeyEventFunctionCall[] m_OnKeyDownFunctions;
		public KeyEventFunctionCall[] OnKeyDownFunctions
		{

			get
			{
				return this.m_OnKeyDownFunctions;
			}

			set
			{
				this.m_OnKeyDownFunctions = value;
			}

		}

		private InputStyle m_Style;
		public InputStyle Style
		{

			get
			{
				return this.m_Style;
			}

			set
			{
				this.m_Style = value;
			}

		}

		/// <summary>
		/// Width used when the form definition gives none.
		/// </summary>
		public override int? DefaultWidth
		{

			get
			{
				return 200;
			}

		}

		/// <summary>
		/// Each Accept overload calls the visitor or switch method for this concrete type, so
		/// callers can dispatch on element kind without casting.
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
