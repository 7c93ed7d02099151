/*
 * Lays out form elements that sit inside a container, both as HTML wrapper divs and as printable
 * PDF elements, and defines the titled group container. The static ContainableElement.GenerateHtml
 * works out a wrapper div's width and padding from margin, alignment and desired width. It then
 * calls a draw delegate with the width left for the content. ContainableElement passes its own
 * GenerateHtmlContent as that delegate, and GroupElement reuses the same static method with its
 * table renderer. ReadData fills properties from XML with defaults, and SetParent re-links owned
 * sub-entities to their element; GeneratePdf evaluates IsVisible first and returns null when it is
 * false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using Forms.Printing;
using Forms.Module.Common.Entities;
using System.Globalization;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
	/// <summary>
	/// Adds margin, alignment, visibility and width to an element. Subclasses supply the HTML body
	/// through GenerateHtmlContent and the PDF body through InternalGeneratePdf.
	/// </summary>
	public abstract class ContainableElement : Element
	{
		private int m_Margin;
		/// <summary>
		/// Null means the content takes the full width. A value is the share of leftover space put
		/// on the left, so 0.5 splits it evenly.
		/// </summary>
		private double? m_HorizontalAlignment;
		private double? m_VerticalAlignment;
		private Expression m_IsVisible;
		private int? m_Width;

		public override double GetHorizontalAlignment()
		{
			// An unset alignment is reported as 0.
			return this.HorizontalAlignment ?? 0;
		}

		public override double GetVerticalAlignment()
		{
			return this.VerticalAlignment.HasValue ? this.VerticalAlignment.Value : 0;
		}

		/// <summary>
		/// Precedence is the explicit Width, then the subclass DefaultWidth, then 20.
		/// </summary>
		public override Int32 GetWidth()
		{
			if (this.Width.HasValue)
				return this.Width.Value;
			if (this.DefaultWidth.HasValue)
				return this.DefaultWidth.Value;
			return 20;
		}

		/// <summary>
		/// Writes exactly one div, runs drawAction inside it and then closes it. The width passed
		/// to drawAction depends on the container settings and the view type.
		/// </summary>
		public static void GenerateHtml(XmlWriter writer, EditionContext context, View view, int availableWidth, Expression isVisible, int margin, double? horizontalAlignment, double? verticalAlignment, int? desiredWidth, Action<XmlWriter, EditionContext, View, int, bool, bool> drawAction, bool forTouchDevice, bool omitContainer, bool ignoreAngular)
		{
			writer.WriteStartElement("div");

			if (isVisible != null)
				writer.WriteAttributeString("ng-show", isVisible.GetAngularExpression());

			// ng-non-bindable keeps Angular from compiling anything rendered inside this div.
			if(ignoreAngular == true)
				writer.WriteAttributeString("ng-non-bindable", null);

			int width;

			if (!omitContainer)
			{
				// Create a div that will be the place when we are going to put the content. 
				int maxWidth = availableWidth - margin * 2;

				// maxWidth takes the margin off both sides, so an available width of 300 with
				// margin 2 gives 296.
				int spaceLeft;
				int spaceRight;

				if (horizontalAlignment.HasValue)
				{
					if (desiredWidth.HasValue)
					{
						// Horizontal alignment and width is set. Computes the space available and the remaining spaces left and right.
						width = Math.Min(desiredWidth.Value, maxWidth);

						int remainingSpace = maxWidth - width;

						// Worked case: maxWidth 296 and desired width 200 give a width of 200 and
						// 96 remaining. Alignment 0.5 puts 48 on the left and 48 on the right,
						// while 1 puts all 96 on the left. The cast truncates, so the right side
						// absorbs any rounding remainder.
						spaceLeft = (int)(remainingSpace * horizontalAlignment.Value);
						spaceRight = remainingSpace - spaceLeft;
					}
					else
					{
						// Horizontal alignment is set but width is not. So there's no left and right space. 
						width = maxWidth;
						spaceLeft = 0;
						spaceRight = 0;
					}
				}
				else
				{
					// Horizontal alignment is not set, so there's no left and right space.
					width = maxWidth;
					spaceLeft = 0;
					spaceRight = 0;
				}

				// Check View Type - Responsive view
				if (view.ViewType.Equals(ViewType.Responsive))
				{
					// Set width and padding
					writer.WriteAttributeString("style", string.Format(CultureInfo.InvariantCulture, "width : calc(100% - calc({0} * 2)px)); padding: {0}px ; ", margin));
					// Marks the wrapper as responsive; its width and padding come from the style
					// string rather than from computed pixels.
					writer.WriteAttributeString("fmResponsive", "true");
				}
				else
				{
                    // The CSS width is the content width, and the leftover space is added to the
                    // side paddings to position the content. Continuing the example: width 200px
                    // and padding 2px 50px 2px 50px.
                    writer.WriteAttributeString("style", string.Format(CultureInfo.InvariantCulture, " width: {0}px; padding: {1}px {2}px {3}px {4}px;", maxWidth - (spaceLeft + spaceRight), margin, margin + spaceRight, margin, margin + spaceLeft));            
                }             
			}
			else
			{
				// If there's no container (omitContainer is set to true), the whole available width is given to the content.
				width = availableWidth;
			}

			// Check View Type - Responsive view
			if (view.ViewType.Equals(ViewType.Responsive))
			{
				// In a responsive view the width handed to the content is replaced. It becomes the
				// desired width, except a desired width of exactly 200, which gives 0 like an
				// unset width. With no alignment it is also 0. The CSS class is chosen by matching
				// the alignment against the HAlign constants within epsilon, and a value that
				// matches none of them adds no class.
				if (horizontalAlignment.HasValue)
				{
						if (desiredWidth.HasValue && !desiredWidth.Value.Equals(200) )
					width = desiredWidth.Value;
				else
					width = 0;

				if (Math.Abs(horizontalAlignment.Value - HAlign.left) <= HAlign.epsilon)
				{
					writer.WriteAttributeString("class", "container-wrapper-responsive-left");
				}

				if (Math.Abs(horizontalAlignment.Value - HAlign.right) <= HAlign.epsilon)
				{
					writer.WriteAttributeString("class", "container-wrapper-responsive-right");
				}

				if (Math.Abs(horizontalAlignment.Value - HAlign.center) <= HAlign.epsilon)
				{
					writer.WriteAttributeString("class", "container-wrapper-responsive-center");
				}
			}
				else
				{
					writer.WriteAttributeString("class", "container-wrapper-responsive-fullWidth");
					width = 0;
				}
			}
			// Draw the actual content.
			drawAction(writer, context, view, width, forTouchDevice, omitContainer);
			writer.WriteEndElement();
		}

		public override void GenerateHtml(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer, bool ignoreAngular)
		{
			// Width ?? DefaultWidth means an unset Width falls back to the subclass default. The
			// fallback of 20 from GetWidth plays no part here.
			GenerateHtml(writer, context, view, availableWidth, this.IsVisible, this.Margin, this.HorizontalAlignment, this.VerticalAlignment, this.Width ?? this.DefaultWidth, this.GenerateHtmlContent, forTouchDevice, omitContainer, ignoreAngular);
		}

		/// <summary>
		/// By default nothing is rendered inside the wrapper.
		/// </summary>
		protected virtual void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
		{
		}

		/// <summary>
		/// Sealed so that the visibility, width and margin wrapping applies to every subclass,
		/// which only provides InternalGeneratePdf.
		/// </summary>
		public sealed override Forms.Printing.Element GeneratePdf(EditionContext editionContext, PrintingContext printingContext, ModelEditorBase model, int availableWidth)
		{
			// compute visibility
			bool visible = true;
			if (this.IsVisible != null)
			{
				// If evaluation throws, or its result can't be converted to bool, the exception is
				// swallowed and the element stays visible.
				try
				{
					visible = Convert.ToBoolean(this.IsVisible.Evaluate(editionContext, model));
				}
				catch { }
			}

			if (visible)
			{
				Forms.Printing.Element element = this.InternalGeneratePdf(editionContext, printingContext, model, availableWidth);

				// Only an explicit Width constrains the PDF box; DefaultWidth is not applied here,
				// unlike the HTML path.
				if (this.Width != null)
					element = new Box(element, this.Width, null);

				// The Border applies the margin on every side and places the content by alignment,
				// using 0 when an alignment is unset.
				Border result = new Border(element, this.Margin, null, null)
				{
					Fit = true,
					HorizontalAlignment = this.HorizontalAlignment ?? 0,
					VerticalAlignment = this.VerticalAlignment ?? 0
				};

				return result;
			}
			else
				return null;
		}

		protected abstract Forms.Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, ModelEditorBase model, int availableWidth);

		#region Serialization

		internal ContainableElement(Dictionary<Guid, Entity> entities, Guid id)
			: base(entities, id)
		{
		}

		/// <summary>
		/// Re-links the owned visibility expression so its parent is this element.
		/// </summary>
		internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);
			if (this.m_IsVisible != null) this.m_IsVisible.SetParent(this);
		}

		/// <summary>
		/// Defaults used when the XML has no value: margin 2, horizontal alignment null, vertical
		/// alignment 0.5, no visibility expression and no width. The base data is read after these
		/// fields.
		/// </summary>
		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
		{
			this.m_Margin = Entity.ReadInt(this, entities, element, "Margin", 2);
			this.m_HorizontalAlignment = Entity.ReadNullableDouble(this, entities, element, "HorizontalAlignment", null);
			this.m_VerticalAlignment = Entity.ReadNullableDouble(this, entities, element, "VerticalAlignment", 0.5);
			this.m_IsVisible = Entity.ReadEntity<Expression>(this, entities, element, "IsVisible", null);
			this.m_Width = Entity.ReadNullableInt(this, entities, element, "Width", null);
			base.ReadData(entities, element);
		}

		#endregion Serialization

		#region Properties

		public int Margin
		{
			get { return this.m_Margin; }
			set { this.m_Margin = value; }
		}

		public double? HorizontalAlignment
		{
			get { return this.m_HorizontalAlignment; }
			set { this.m_HorizontalAlignment = value; }
		}

		public double? VerticalAlignment
		{
			get { return this.m_VerticalAlignment; }
			set { this.m_VerticalAlignment = value; }
		}

		public Expression IsVisible
		{
			get { return this.m_IsVisible; }
			set { this.m_IsVisible = value; }
		}

		public int? Width
		{
			get { return this.m_Width; }
			set { this.m_Width = value; }
		}

		/// <summary>
		/// Null here; subclasses override it to supply the width used when Width is unset.
		/// </summary>
		public virtual int? DefaultWidth
		{
			get { return null; }
		}

		#endregion Properties
	}

	/// <summary>
	/// A group rendered as a table with an optional header row (expander, title, separator rule,
	/// custom header content) and a body row holding the content. It keeps its own copies of the
	/// layout properties and reuses ContainableElement.GenerateHtml for the wrapper div.
	/// </summary>
	public sealed class GroupElement : ContainerElement
	{
		private TranslatedString m_Title;
		private Expression m_ExpressionTitle;
		private int m_Margin;
		private bool m_IsExpandable;
		private bool m_IsExpanded;
		private ModelField m_IsExpandedField;
		private double? m_HorizontalAlignment;
		private double? m_VerticalAlignment;
		private Expression m_IsVisible;
		private int? m_Width;
		private int? m_Height;
		private bool m_HasCustomHeader;
		private Element m_HeaderContent;
		private GroupStyle m_Style;
		private Color? m_BackgroundColor;
		private Expression m_DynamicBackgroundColor;

		/// <summary>
		/// Reports 0 whatever the Height property holds.
		/// </summary>
		public override int GetHeight()
		{
			return 0;
		}

		public override double GetHorizontalAlignment()
		{
			return this.HorizontalAlignment ?? 0;
		}

		public override double GetVerticalAlignment()
		{
			return this.VerticalAlignment.HasValue ? this.VerticalAlignment.Value : 0;
		}

		/// <summary>
		/// The DefaultWidth below is 400 and never null, so this returns Width, or 400 when Width
		/// is unset.
		/// </summary>
		public override Int32 GetWidth()
		{
			if (this.Width.HasValue)
				return this.Width.Value;
			if (this.DefaultWidth.HasValue)
				return this.DefaultWidth.Value;
			return 20;
		}

		/// <summary>
		/// Both the body content and the custom header content are registered.
		/// </summary>
		public override void RegisterContext(RegistrationContext registrationContext)
		{
			if (this.Content != null) this.Content.RegisterContext(registrationContext);
			if (this.HeaderContent != null) this.HeaderContent.RegisterContext(registrationContext);
		}

		public override void GenerateHtml(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer, bool ignoreAngular)
		{
			ContainableElement.GenerateHtml(writer, context, view, availableWidth, this.IsVisible, this.Margin, this.HorizontalAlignment, this.VerticalAlignment, this.Width ?? this.DefaultWidth, this.GenerateHtmlContent, forTouchDevice, omitContainer, ignoreAngular);
		}


		/// <summary>
		/// Builds the group table. The header row is optional and has its own nested table whose
		/// col widths are computed from the measured title. The body cell then wraps the content in
		/// an fm-group element.
		/// </summary>
		public void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
		{
			writer.WriteStartElement("table");
			writer.WriteAttributeString("class", "fm_group");
			if (this.IsExpandable)
			{
				writer.WriteAttributeString("fm-expandable-group", "fm-expandable-group");
				// A bound model field drives the expanded state on the client; otherwise the
				// static IsExpanded value is written.
				if (this.IsExpandedField != null)
				{
					writer.WriteAttributeString("fm-expanded-field", string.Format("data.model.{0}.value", this.IsExpandedField.FilteredName));
				}
				else
				{
					writer.WriteAttributeString("fm-expanded", this.IsExpanded ? "true" : "false");
				}
			}
			bool header = true;
			// The header is skipped only when there is no expression title, the French title is
			// empty and the style is not Separator. Separator keeps a header row so the rule can
			// be drawn.
			if (this.ExpressionTitle == null && string.IsNullOrEmpty(this.Title.French) && this.Style != GroupStyle.Separator)
			{
				header = false;
			}

			if (header)
			{
				writer.WriteStartElement("tr");
				writer.WriteStartElement("td");

				string classAttributePlt = "fm_grid_cell fm_group_header";

				// Separator shares the classic header class, and any style not listed falls back
				// to the default class.
				switch (this.Style)
				{
					case GroupStyle.Separator:
					case GroupStyle.Classic:
						classAttributePlt += " fm_group_header_classic";
						break;
					case GroupStyle.Default:
						classAttributePlt += " fm_group_header_default";
						break;
					case GroupStyle.DarkDefault:
						classAttributePlt += " fm_group_header_darkdefault";
						break;
					case GroupStyle.LightDefault:
						classAttributePlt += " fm_group_header_lightdefault";
						break;
					case GroupStyle.Warning:
						classAttributePlt += " fm_group_header_warning";
						break;
					case GroupStyle.Important:
						classAttributePlt += " fm_group_header_important";
						break;
					case GroupStyle.Gray:
						classAttributePlt += " fm_group_header_gray";
						break;
					case GroupStyle.DarkGray:
						classAttributePlt += " fm_group_header_darkgray";
						break;
					case GroupStyle.LightGray:
						classAttributePlt += " fm_group_header_lightgray";
						break;
					default:
						classAttributePlt += " fm_group_header_default";
						break;
				}

				writer.WriteAttributeString("class", classAttributePlt);
				writer.WriteStartElement("table");
				writer.WriteAttributeString("class", "fm_group");
				writer.WriteStartElement("colgroup");

				// The header columns work from availableWidth - 2, the same width the body content
				// is given below, less 16 for the expander column.
				float width = availableWidth - 2;

				int headerWidth = 0;

				if (this.IsExpandable)
				{
					writer.WriteStartElement("col");
					writer.WriteAttributeString("width", "16");
					writer.WriteEndElement();

					width -= 16;
				}

				float textWidth = 0;

				// GDI+ measures the French title on a throwaway 1x1 bitmap. The font size is
				// converted with TextSizeHeaderGroup * 72 / DpiX, so a size of 16 at 96 DPI gives
				// 12. DarkGray and LightGray titles are measured in bold.
				using (Bitmap b = new Bitmap(1, 1))
				{
					using (Graphics g = Graphics.FromImage(b))
					{
						switch (this.Style)
						{
							case GroupStyle.DarkGray:
							case GroupStyle.LightGray:
								textWidth = g.MeasureString(this.Title.French, new System.Drawing.Font(Theme.FontFamily, (Theme.TextSizeHeaderGroup * 72) / g.DpiX, FontStyle.Bold)).Width;
								break;
							default:
								textWidth = g.MeasureString(this.Title.French, new System.Drawing.Font(Theme.FontFamily, (Theme.TextSizeHeaderGroup * 72) / g.DpiX)).Width;
								break;
						}

					}
				}

				// Width left after the title and the expander. For example, available 400, title
				// 80 and expandable give 400 - 2 - 80 - 16 = 302.
				float fillWidth = (availableWidth - 2) - textWidth - (this.IsExpandable ? 16 : 0);

				// With custom header content, the title column comes first. Separator then adds a
				// fill column minus the header content width and a column for that content; other
				// styles add one fill column. headerWidth is what the header content is later
				// rendered with.
				if (this.HasCustomHeader && this.HeaderContent != null)
				{
					writer.WriteStartElement("col");
					writer.WriteAttributeString("width", textWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
					writer.WriteEndElement();

					if (this.Style == GroupStyle.Separator)
					{
						writer.WriteStartElement("col");
						// Continuing the example with header content 100 wide: columns of 202 and
						// 100.
						writer.WriteAttributeString("width", (fillWidth - this.HeaderContent.GetWidth()).ToString(System.Globalization.CultureInfo.InvariantCulture));
						writer.WriteEndElement();

						writer.WriteStartElement("col");
						writer.WriteAttributeString("width", this.HeaderContent.GetWidth().ToString(System.Globalization.CultureInfo.InvariantCulture));
						writer.WriteEndElement();

						headerWidth = this.HeaderContent.GetWidth();
					}
					else
					{
						writer.WriteStartElement("col");
						writer.WriteAttributeString("width", fillWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
						writer.WriteEndElement();

						headerWidth = (int)fillWidth;
					}
				}
				else
				{
					// Without custom header content, Separator gets a title column and a fill
					// column, while other styles get one column spanning the whole width.
					writer.WriteStartElement("col");
					if (this.Style == GroupStyle.Separator)
					{
						writer.WriteAttributeString("width", textWidth.ToString());
					}
					else
					{
						writer.WriteAttributeString("width", width.ToString());
					}
					writer.WriteEndElement();

					if (this.Style == GroupStyle.Separator)
					{
						writer.WriteStartElement("col");
						writer.WriteAttributeString("width", fillWidth.ToString());
						writer.WriteEndElement();
					}
				}

				// Closes the colgroup; the cells written next have to line up with the col entries
				// above.
				writer.WriteEndElement();

				writer.WriteStartElement("tr");
				if (this.IsExpandable)
				{
					writer.WriteStartElement("td");
					writer.WriteAttributeString("class", "fm_grid_cell");

					writer.WriteStartElement("div");
					writer.WriteAttributeString("class", "fm_group_header_expander");
					writer.WriteEndElement();

					writer.WriteEndElement();
				}

				writer.WriteStartElement("td");
				writer.WriteAttributeString("style", string.Format("width: {0}px;", textWidth.ToString(System.Globalization.CultureInfo.InvariantCulture)));

				string title_class = "fm_grid_cell fm_group_header_label";
				switch (this.Style)
				{
					case GroupStyle.DarkGray:
					case GroupStyle.LightGray:
						title_class += " fm_group_header_label_dark";
						break;
					default:
						title_class += " fm_group_header_label_light";
						break;
				}
				writer.WriteAttributeString("class", title_class);

				// An expression title is bound on the client through ng-bind-html. String-typed
				// results first pass through fm_string_to_html, and the whole value goes through
				// the to_trusted filter.
				if (ExpressionTitle != null)
				{
					writer.WriteStartElement("div");
					string expression = this.ExpressionTitle.GetToStringAngularExpression();
					if(this.ExpressionTitle.Type == ExpressionType.String || this.ExpressionTitle.Type == ExpressionType.TranslatedString)
					{
						expression = "fm_string_to_html(" + expression + ")";
					}
					writer.WriteAttributeString("ng-bind-html", expression + " | to_trusted");
					writer.WriteString(String.Empty);
					writer.WriteEndElement();
				}
				else
				{
					writer.WriteString(Title.French);
				}
				writer.WriteEndElement();

				// The separator cell takes the fill width less any header content width and holds
				// a 1px rule in the theme separator colour.
				if (this.Style == GroupStyle.Separator)
				{
					writer.WriteStartElement("td");
					writer.WriteAttributeString("style", string.Format("width: {0}px;", (fillWidth - (this.HeaderContent != null ? this.HeaderContent.GetWidth() : 0)).ToString(System.Globalization.CultureInfo.InvariantCulture)));

					writer.WriteStartElement("hr");
					writer.WriteAttributeString("style", "height: 1px; border: none; background-color: " + Theme.SeparatorColor);
					writer.WriteEndElement();

					writer.WriteEndElement();
				}

				if (this.HasCustomHeader && this.HeaderContent != null)
				{
					writer.WriteStartElement("td");
					writer.WriteAttributeString("class", "fm_grid_cell");
					// Header content is rendered at headerWidth inside its own cell, with its
					// container kept.
					this.HeaderContent.GenerateHtml(writer, context, view, headerWidth, forTouchDevice, false, false);
					writer.WriteEndElement();
				}

				// Closes, in order, the inner row, the inner table, the header cell and the outer
				// header row.
				writer.WriteEndElement();

				writer.WriteEndElement();

				writer.WriteEndElement();

				writer.WriteEndElement();
			}

			writer.WriteStartElement("tr");
			writer.WriteStartElement("td");

			// DarkGray and LightGray bodies are transparent with no border class. Other styles get
			// a border class that depends on whether a header row was written.
			string bodyClassAttributePlt = null;
			switch (this.Style)
			{
				case GroupStyle.DarkGray:
				case GroupStyle.LightGray:
					bodyClassAttributePlt = "fm_group_body_transparent";
					break;
				default:
					bodyClassAttributePlt = "fm_group_body";
					break;
			}
			switch (this.Style)
			{
				case GroupStyle.DarkGray:
				case GroupStyle.LightGray:
					break;
				default:
					if(header)
						bodyClassAttributePlt += " fm_group_body_border";
					else
						bodyClassAttributePlt += " fm_group_body_all_border";
					break;
			}
			bodyClassAttributePlt += " fm_group_default";

			writer.WriteAttributeString("class", bodyClassAttributePlt);

			// A fixed Height sets the body cell height and maps the content's vertical alignment
			// to middle or bottom via the VAlign constants. Any other alignment, or no content,
			// stays top.
			if (this.Height.HasValue)
			{
				string verticalAlign = "top";
				if (this.Content != null)
				{
					if (Math.Abs(this.Content.GetVerticalAlignment() - VAlign.center) <= VAlign.epsilon)
					{
						verticalAlign = "middle";
					}
					if (Math.Abs(this.Content.GetVerticalAlignment() - VAlign.bottom) <= VAlign.epsilon)
					{
						verticalAlign = "bottom";
					}
				}

				writer.WriteAttributeString("style", string.Format("height: {0}px;vertical-align:{1};", this.Height.Value, verticalAlign));
			}

			writer.WriteStartElement("fm-group");

			// A dynamic background expression takes precedence over a static colour.
			if (this.DynamicBackgroundColor != null)
			{
				writer.WriteAttributeString("fm-dynamic-background", this.DynamicBackgroundColor.GetAngularExpression());
			}
			else if (this.BackgroundColor != null)
			{
				writer.WriteAttributeString("fm-background", string.Format("rgba({0},{1},{2},{3})", (this.BackgroundColor.Value.R * 255).ToString().Replace(',', '.'), (this.BackgroundColor.Value.G * 255).ToString().Replace(',', '.'), (this.BackgroundColor.Value.B * 255).ToString().Replace(',', '.'), this.BackgroundColor.Value.A.ToString().Replace(',', '.')));
			}

			if (this.Content != null)
			{
				// The body content gets the same availableWidth - 2 used for the header columns,
				// and its container is kept.
				this.Content.GenerateHtml(writer, context, view, availableWidth - 2, forTouchDevice, false, false);
			}

			// Closes, in order, the fm-group element, the body cell, the body row and the group
			// table.
			writer.WriteEndElement();

			writer.WriteEndElement();

			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		/// <summary>
		/// Uses the same visibility rule as ContainableElement, then picks the header colour from
		/// Style. The title comes from the expression title, with a null result or failure giving
		/// an empty title, or otherwise from the French title.
		/// </summary>
		public override Forms.Printing.Element GeneratePdf(EditionContext editionContext, PrintingContext printingContext, ModelEditorBase model, int availableWidth)
		{
			// compute visibility
			bool visible = true;
			if (this.IsVisible != null)
			{
				try
				{
					visible = Convert.ToBoolean(this.IsVisible.Evaluate(editionContext, model));
				}
				catch { }
			}

			if (visible)
			{
				string title = string.Empty;

				Forms.Printing.Color headerBackgroundColor;
				switch (Style)
				{
					case GroupStyle.Warning:
						headerBackgroundColor = Theme.Warning;
						break;
					case GroupStyle.Gray:
						headerBackgroundColor = Theme.Gray;
						break;
					case GroupStyle.Important:
						headerBackgroundColor = Theme.Important;
						break;
					case GroupStyle.DarkDefault:
						headerBackgroundColor = Theme.DarkDefault;
						break;
					case GroupStyle.LightDefault:
						headerBackgroundColor = Theme.LightDefault;
						break;
					case GroupStyle.DarkGray:
						headerBackgroundColor = Theme.DarkGray;
						break;
					case GroupStyle.LightGray:
						headerBackgroundColor = Theme.LightGray;
						break;
					default:
						headerBackgroundColor = Theme.InactiveControlLightLight;
						break;
				}

				if (ExpressionTitle != null)
				{

					try
					{
						var expressionValue = ExpressionTitle.Evaluate(editionContext, model);

						if (expressionValue != null)
						{
							title = expressionValue.ToString();
						}
					}
					catch
					{
						title = string.Empty;
					}
				}
				else
				{
					title = Title.French;
				}

				// With a custom header and an empty title, the header content alone forms the
				// header. Otherwise the title text and the header content are placed in a grid
				// inside a Border filled with the header colour.
				if (HasCustomHeader)
				{
					if (string.IsNullOrEmpty(title))
					{
						return PrintingUtils.CreateGroup(printingContext, this.HeaderContent == null ? null : this.HeaderContent.GeneratePdf(editionContext, printingContext, model, availableWidth), headerBackgroundColor, this.Content == null ? null : this.Content.GeneratePdf(editionContext, printingContext, model, availableWidth), Margin);
					}
					else
					{
						Text text = printingContext.CreateText(title, Theme.LightTextColor, false, false, false);

						double textWidth = text.GetWidth();
						Grid headerRow = new Grid(new double[] { 1 }, new Forms.Printing.Element[] { text, this.HeaderContent == null ? null : this.HeaderContent.GeneratePdf(editionContext, printingContext, model, availableWidth) }, null, null, null);
						var header = new Border(headerRow, 0, null, headerBackgroundColor);

						return PrintingUtils.CreateGroup(printingContext, header, headerBackgroundColor, this.Content == null ? null : this.Content.GeneratePdf(editionContext, printingContext, model, availableWidth), Margin);
					}
				}
				else
				{
					// A plain header is built by PrintingUtils from the title string alone.
					return PrintingUtils.CreateGroup(printingContext, title, headerBackgroundColor, this.Content == null ? null : this.Content.GeneratePdf(editionContext, printingContext, model, availableWidth), Margin);
				}
			}
			else
				return null;
		}

		#region Serialization

		internal GroupElement(Dictionary<Guid, Entity> entities, Guid id)
			: base(entities, id)
		{
		}

		/// <summary>
		/// Re-links the owned title, expressions and header content so their parent is this group.
		/// </summary>
		internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);
			if (this.m_Title != null) this.m_Title.SetParent(this);
			if (this.m_ExpressionTitle != null) this.m_ExpressionTitle.SetParent(this);
			if (this.m_IsVisible != null) this.m_IsVisible.SetParent(this);
			if (this.m_HeaderContent != null) this.m_HeaderContent.SetParent(this);

			if (this.m_DynamicBackgroundColor != null) this.m_DynamicBackgroundColor.SetParent(this);
		}

		/// <summary>
		/// Defaults: margin 2, not expandable, expanded, vertical alignment 0.5, Default style, and
		/// no title, width, height or colours.
		/// </summary>
		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
		{
			this.m_Title = Entity.ReadEntity<TranslatedString>(this, entities, element, "Title", null);
			this.m_ExpressionTitle = Entity.ReadEntity<Expression>(this, entities, element, "ExpressionTitle", null);
			this.m_Margin = Entity.ReadInt(this, entities, element, "Margin", 2);
			this.m_IsExpandable = Entity.ReadBool(this, entities, element, "IsExpandable", false);
			this.m_IsExpanded = Entity.ReadBool(this, entities, element, "IsExpanded", true);
			this.m_IsExpandedField = Entity.ReadEntity<ModelField>(this, entities, element, "IsExpandedField", null);
			this.m_HorizontalAlignment = Entity.ReadNullableDouble(this, entities, element, "HorizontalAlignment", null);
			this.m_VerticalAlignment = Entity.ReadNullableDouble(this, entities, element, "VerticalAlignment", 0.5);
			this.m_IsVisible = Entity.ReadEntity<Expression>(this, entities, element, "IsVisible", null);
			this.m_Width = Entity.ReadNullableInt(this, entities, element, "Width", null);
			this.m_Height = Entity.ReadNullableInt(this, entities, element, "Height", null);
			this.m_HasCustomHeader = Entity.ReadBool(this, entities, element, "HasCustomHeader", false);
			this.m_HeaderContent = Entity.ReadEntity<Element>(this, entities, element, "HeaderContent", null);
			this.m_Style = Entity.ReadEnum(this, entities, element, "Style", GroupStyle.Default);
			this.m_BackgroundColor = Entity.ReadNullableColor(this, entities, element, "BackgroundColor", null);
			this.m_DynamicBackgroundColor = Entity.ReadEntity<Expression>(this, entities, element, "DynamicBackgroundColor", null);
			base.ReadData(entities, element);
		}

		#endregion Serialization

		#region Properties

		public TranslatedString Title
		{
			get { return this.m_Title; }
			set { this.m_Title = value; }
		}

		public Expression ExpressionTitle
		{
			get { return this.m_ExpressionTitle; }
			set { this.m_ExpressionTitle = value; }
		}

		public int Margin
		{
			get { return this.m_Margin; }
			set { this.m_Margin = value; }
		}

		public bool IsExpandable
		{
			get { return this.m_IsExpandable; }
			set { this.m_IsExpandable = value; }
		}

		public bool IsExpanded
		{
			get { return this.m_IsExpanded; }
			set { this.m_IsExpanded = value; }
		}

		public ModelField IsExpandedField
		{
			get { return this.m_IsExpandedField; }
			set { this.m_IsExpandedField = value; }
		}

		public double? HorizontalAlignment
		{
			get { return this.m_HorizontalAlignment; }
			set { this.m_HorizontalAlignment = value; }
		}

		public double? VerticalAlignment
		{
			get { return this.m_VerticalAlignment; }
			set { this.m_VerticalAlignment = value; }
		}

		public Expression IsVisible
		{
			get { return this.m_IsVisible; }
			set { this.m_IsVisible = value; }
		}

		public int? Width
		{
			get { return this.m_Width; }
			set { this.m_Width = value; }
		}

		public int? Height
		{
			get { return this.m_Height; }
			set { this.m_Height = value; }
		}

		public bool HasCustomHeader
		{
			get { return this.m_HasCustomHeader; }
			set { this.m_HasCustomHeader = value; }
		}

		public Element HeaderContent
		{
			get { return this.m_HeaderContent; }
			set { this.m_HeaderContent = value; }
		}

		public GroupStyle Style
		{
			get { return this.m_Style; }
			set { this.m_Style = value; }
		}

		public Color? BackgroundColor
		{
			get { return this.m_BackgroundColor; }
			set { this.m_BackgroundColor = value; }
		}

		public Expression DynamicBackgroundColor
		{
			get { return this.m_DynamicBackgroundColor; }
			set { this.m_DynamicBackgroundColor = value; }
		}

		/// <summary>
		/// The width GetWidth and the HTML wrapper use when Width is unset.
		/// </summary>
		public int? DefaultWidth
		{
			get { return 400; }
		}
		#endregion Properties

		#region IEntite

		/// <summary>
		/// Double dispatch: the visitor receives this object typed as GroupElement.
		/// </summary>
		public override void Accept(IEntityVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override T Accept<T>(IEntitySwitch<T> s)
		{
			return s.Get(this);
		}

		#endregion IEntite

		#region IElement

		public override void Accept(IElementVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override T Accept<T>(IElementSwitch<T> s)
		{
			return s.Get(this);
		}

		#endregion IElement
	}
}
