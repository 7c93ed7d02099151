/*
 * Defines a form element for multi-line text input that renders itself two ways: as an HTML custom
 * element for the browser editor, and as a bordered text block for PDF printing. ReadData fills
 * the backing fields from the form's XML definition, applying defaults, and SetParent then links
 * the owned child entities back to this element. Both renderers bind to the model field named by a
 * ModelValueSource; any other kind of value source produces a bare HTML element and no PDF output.
 * The Accept overloads route visitors and switches to this concrete type.
 */
namespace Forms.Module.Common.Entities
{
	using System;
	using System.Xml;
	using System.Collections.Generic;
	using System.Linq;
	using Printing = Forms.Printing;
	using Services = Forms.Module.Contracts.Services;

	public sealed class MultipleLineTextBoxElement : SingleValueSourceElement
	{
        /// <summary>
        /// The height comes straight from the configured Height (100 when the XML omits it), not
        /// from the text content.
        /// </summary>
        public override int GetHeight()
        {
			return this.Height;
        }

		protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
		{
			writer.WriteStartElement("fm-multipleline-textbox");
			// Responsive views size the control themselves, so a fixed width is written only for
			// other view types.
			if (view.ViewType != ViewType.Responsive)
			{
				writer.WriteAttributeString("fm-width", availableWidth.ToString());
			}
			writer.WriteAttributeString("fm-height", this.Height.ToString());

			writer.WriteAttributeString("data-element-id", this.Id.ToString("N"));
			if (this.AutoHeight)
			{
				writer.WriteAttributeString("fm-auto-height", "true");
			}

			if (forTouchDevice)
			{
				writer.WriteAttributeString("fm-for-touch-device", "true");
			}

			// Only the three listed styles map to a CSS class; any other value writes no
			// fm-class-style attribute.
			switch (this.Style)
			{
				case InputStyle.Normal:
					writer.WriteAttributeString("fm-class-style", "fm_label_normal");
					break;
				case InputStyle.Important:
					writer.WriteAttributeString("fm-class-style", "fm_label_important");
					break;
				case InputStyle.Comment:
					writer.WriteAttributeString("fm-class-style", "fm_label_comment");
					break;
			}

			if (this.Value is ModelValueSource)
			{
				var field = ((ModelValueSource)this.Value).Field;

				// Binds the control to the client model, e.g. a field filtered as "Notes" gives
				// "data.model.Notes.value" and "data.model.Notes.errors".
				writer.WriteAttributeString("fm-model", $"data.model.{field.FilteredName}.value");
				writer.WriteAttributeString("fm-custom-errors", $"data.model.{field.FilteredName}.errors");

				// Length and mandatory constraints are emitted only for plain string fields; other
				// field types get no fm-mandatory, fm-max or fm-min.
				if (field is StringModelField)
				{
					writer.WriteAttributeString("fm-mandatory", ((StringModelField)field).Mandatory ? "true" : "false");
					writer.WriteAttributeString("fm-max", ((StringModelField)field).MaxLength.ToString());
					writer.WriteAttributeString("fm-min", ((StringModelField)field).MinLength.ToString());
				}

				writer.WriteAttributeString("fm_focusable_event", "focus_" + field.Name);

				// A read-only edition context and a computed field both lock the control, and they
				// write the same attribute.
				if (context.Readonly)
				{
					writer.WriteAttributeString("fm-readonly", "fm-readonly");
				}
				else if (field is ComputedModelField)
				{
					writer.WriteAttributeString("fm-readonly", "fm-readonly");
				}
			}

			// bool.ToString yields "True" or "False", so it is lowercased to the "true"/"false"
			// form used by the other attributes.
			writer.WriteAttributeString("fm-spellcheck", this.IsSpellCheckerEnabled.ToString().ToLower());
			if (this.IsEnable != null)
			{
				writer.WriteAttributeString("fm-enable", this.IsEnable.GetAngularExpression());
			}

			// A function call without a resolved Function is skipped, so no empty fm-change
			// handler is emitted.
			if (this.OnLostFocus != null && this.OnLostFocus.Function != null)
			{
				writer.WriteAttributeString("fm-change", this.OnLostFocus.GetJavascriptFunctionDeclaration());
			}

			// Only the French texts are used. HintText and UsageText may be absent after ReadData,
			// in which case the attribute is omitted.
			if (!string.IsNullOrEmpty(this.HintText?.French))
			{
				writer.WriteAttributeString("fm-placeholder", this.HintText.French);
			}

			if (!string.IsNullOrEmpty(this.UsageText?.French))
			{
				writer.WriteAttributeString("fm-usagetext", this.UsageText.French);
			}

			if (this.OnKeyDownFunctions != null && this.OnKeyDownFunctions.Length > 0)
			{
				foreach (var keydownfunction in this.OnKeyDownFunctions)
				{
					// Each key handler becomes its own child element inside the control, carrying
					// the function, key code and modifier.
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
				var field = ((ModelValueSource)this.Value).Field;
				if (field != null)
				{
					// First() throws if the model has no editor for this field descriptor, so the
					// model must contain one editor per bound field.
					var fieldEditor = model.Fields.Where(f => f.Descriptor == field).First();

					var content = "";
					// Only string and computed-string editors supply text; any other editor type
					// prints an empty box.
					if (fieldEditor is Common.Model.StringModelFieldEditor)
					{
						content = ((Common.Model.StringModelFieldEditor)fieldEditor).Value;
					}
					else if (fieldEditor is Common.Model.ComputedStringModelFieldEditor)
					{
						content = ((Common.Model.ComputedStringModelFieldEditor)fieldEditor).Value;
					}

					if (content == null)
					{
						content = string.Empty;
					}

					// StringSplitOptions.None keeps empty segments, so "a\n\nb" gives "a", "", "b"
					// and the blank middle line survives as a run between two line breaks.
					var splittedContent = content.Split(new string[] { "\n" }, StringSplitOptions.None);
					var line = new List<Printing.Inline>();
					for (var i = 0; i < splittedContent.Length; i++)
					{
						// A line break goes before every segment except the first, so N segments
						// produce N runs and N−1 breaks.
						if (i != 0)
						{
							line.Add(new Printing.LineBreak());
						}

						var font = printingContext.NormalFont;

						switch (this.Style)
						{
							case InputStyle.Comment:
								font = printingContext.ItalicFont;
								break;
							case InputStyle.Important:
								font = printingContext.BoldFont;
								break;
						}

						// Trim also removes the "\r" that "\r\n" line endings leave at the end of
						// each segment.
						line.Add(new Printing.Run(splittedContent[i].Trim(), font, Theme.TextSize, Theme.TextColor, null, false));
					}

					if (line.Count == 0)
					{
						line.Add(new Printing.LineBreak());
					}

					// The text is wrapped in a one-unit border filled with the theme's input
					// background, so the print looks like the input box.
					return new Printing.Border(new Printing.Text(line.ToArray(), printingContext.NormalFont, false, Theme.TextSize, Printing.TextAlignment.Left, true), 1, null, Theme.InputBackgroundColor);
				}
			}

			return null;
		}

		internal MultipleLineTextBoxElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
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
			if (this.m_IsEnable != null) this.m_IsEnable.SetParent(this);
			if (this.m_OnLostFocus != null) this.m_OnLostFocus.SetParent(this);
			// ReadData defaults this array to empty, so a definition without key handlers iterates
			// nothing here.
			foreach (var el in this.m_OnKeyDownFunctions) el.SetParent(this);
		}

		/// <summary>
		/// Own attributes are read with their defaults (Height 100, spell check on, Style Normal)
		/// before the base class reads the shared ones.
		/// </summary>
		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
		{
			this.m_Height = Entity.ReadInt(this, entities, element, "Height", 100);
			this.m_AutoHeight = Entity.ReadBool(this, entities, element, "AutoHeight", false);
			this.m_HintText = Entity.ReadEntity<TranslatedString>(this, entities, element, "HintText", default(TranslatedString));
			this.m_UsageText = Entity.ReadEntity<TranslatedString>(this, entities, element, "UsageText", default(TranslatedString));
			this.m_IsSpellCheckerEnabled = Entity.ReadBool(this, entities, element, "IsSpellCheckerEnabled", true);
			this.m_IsEnable = Entity.ReadEntity<Expression>(this, entities, element, "IsEnable", default(Expression));
			this.m_OnLostFocus = Entity.ReadEntity<FunctionCall>(this, entities, element, "OnLostFocus", default(FunctionCall));
			this.m_OnKeyDownFunctions = Entity.ReadEntities<KeyEventFunctionCall>(this, entities, element, "OnKeyDownFunctions", new KeyEventFunctionCall[0]);
			this.m_Style = Entity.ReadEnum<InputStyle>(this, entities, element, "Style", InputStyle.Normal);

			base.ReadData(entities, element);
		}

		private int m_Height;
		public int Height
		{

			get
			{
				return this.m_Height;
			}

			set
			{
				this.m_Height = value;
			}

		}

		private bool m_AutoHeight;
		public bool AutoHeight
		{

			get
			{
				return this.m_AutoHeight;
			}

			set
			{
				this.m_AutoHeight = value;
			}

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
				return 300;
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
