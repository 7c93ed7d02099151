namespace Forms.Module.Common.Entities {
	using System;
	using System.Xml;
	using System.Windows;
	using Forms.Module.Common.Model;
	using System.Collections.Generic;

	using PrintingColor = Forms.Printing.Color;
	using PrintingElement = Forms.Printing.Element;
	using PrintingFont = Forms.Printing.Font;
	using PrintingPile = Forms.Printing.Pile;
	using PrintingBorder = Forms.Printing.Border;
	using PrintingRectangle = Forms.Printing.Rectangle;
	using PrintingBox = Forms.Printing.Box;
	using PrintingImage = Forms.Printing.Image;

	/// <content-element-entity localized="true">
	/// 
	/// <property name="Publish" type="Forms.Module.Common.Expression" optional="true"/>
	/// <property name="Content" type="Forms.Module.Common.ContainableElement" optional="true"/>
	/// <property name="Margin" type="int" default="2"/>
	/// <property name="HorizontalAlignment" type="double?" default="Forms.Module.Common.HAlign.center"/>
	/// <property name="VerticalAlignment" type="double?" default="Forms.Module.Common.VAlign.center"/>
	/// <property name="IsVisible" type="Forms.Module.Common.Expression" optional="true"/>
	/// <property name="Width" type="int?" optional="true"/>
	/// <property name="ImageReference" type="Forms.Module.Common.Image"/>
	/// <property name="Tooltip" type="Forms.Module.Common.Expression" optional="true"/>
	/// 
	/// </content-element-entity>
	public sealed class ImageElement : ContainerElement {
		/// <summary>
		/// Gets the width
		/// </summary>
		public override int GetWidth() {
			// An explicit Width overrides the natural image width; ImageReference must be set on
			// either path, because GetHeight reads it.
			if (this.Width != null) {
				return this.Width.Value;
			} else {
				return this.ImageReference.Width;
			}
		}

		/// <summary>
		/// Gets the height.
		/// </summary>
		public override int GetHeight() {
			// Height keeps the aspect ratio. For example, an 800×600 image at width 400 gives 400
			// × 0.75 = 300. An image of width 0 divides by zero, giving infinity or NaN before the
			// cast.
			return (int) (GetWidth() * ((double) this.ImageReference.Height / this.ImageReference.Width));
		}

		/// <summary>
		/// Gets the horizontal alignment of element.
		/// </summary>
		public override double GetHorizontalAlignment() {
			return this.HorizontalAlignment ?? 0;
		}

		/// <summary>
		/// Gets the vertical alignment of element.
		/// </summary>
		public override double GetVerticalAlignment() {
			return this.VerticalAlignment ?? 0;
		}

		/// <summary>
		/// Registers the context.
		/// </summary>
		/// <param name="registrationContext">The registration context.</param>
		public override void RegisterContext(RegistrationContext registrationContext) {
			// Content is optional here, unlike in the scroll viewer, hence the null check.
			if (this.Content != null) {
				this.Content.RegisterContext(registrationContext);
			}
		}

		/// <summary>
		/// Generates the HTML.
		/// </summary>
		/// <param name="writer">The writer.</param>
		/// <param name="context">The context.</param>
		/// <param name="view">The view.</param>
		/// <param name="availableWidth">Width of the available.</param>
		/// <param name="forTouchDevice">if set to <c>true</c> [for touch device].</param>
		/// <param name="ignoreAngular">if set to <c>true</c> [ignore angular].</param>
		public override void GenerateHtml(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer, bool ignoreAngular) {
			// With no Width, the natural pixel width of the image is passed as the element width.
			ContainableElement.GenerateHtml(writer, context, view, availableWidth, this.IsVisible, this.Margin, this.HorizontalAlignment, this.VerticalAlignment, (this.Width == null ? this.ImageReference.Width : this.Width.Value), GenerateHtmlContent, forTouchDevice, omitContainer, ignoreAngular);
		}

		public void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer) {
			// The height-to-width ratio, multiplied by the width actually given.
			double heightToWidthRatio = (double) this.ImageReference.Height / this.ImageReference.Width;
			int imageWidth = availableWidth;
			// Uses availableWidth, not GetWidth, so the picture follows the width the container
			// grants. For example, availableWidth 200 with a ratio of 0.75 gives 150.
			int imageHeight = (int) (availableWidth * heightToWidthRatio);
			string alignment = "top";
			if (this.Content != null) {
				// Maps the content's vertical ratio to CSS vertical-align within the VAlign
				// epsilon; any value that is neither centre nor bottom stays at top.
				if (Math.Abs(Content.GetVerticalAlignment() - VAlign.center) <= VAlign.epsilon) {
					alignment = "middle";
				}
				if (Math.Abs(Content.GetVerticalAlignment() - VAlign.bottom) <= VAlign.epsilon) {
					alignment = "bottom";
				}
			}
			writer.WriteStartElement("div");
			// display: table-cell makes vertical-align position the overlaid content. The same
			// size is used for the box and for background-size, so the image is stretched to fill
			// it exactly.
			writer.WriteAttributeString("style", string.Format("display: table-cell; width: {0}px; height: {1}px; background-size: {0}px {1}px; background-image: url('{2}'); vertical-align: {3}", imageWidth, imageHeight, context.GetResourceUrl(this.ImageReference), alignment));
			if (this.Tooltip != null) {
				// The tooltip attributes are added only when a Tooltip expression exists; the
				// value is the expression's string form for Angular.
				writer.WriteAttributeString("fm-custom-tooltip", "fm-custom-tooltip");
				writer.WriteAttributeString("fm-dynamic-tooltip", this.Tooltip.GetToStringAngularExpression());
			}
			if (this.Content != null) {
				this.Content.GenerateHtml(writer, context, view, availableWidth, forTouchDevice, false, false);
			}
			// A full end element is written so an empty div still gets a closing tag instead of
			// self-closing.
			writer.WriteFullEndElement();
		}

		public override PrintingElement GeneratePdf(EditionContext editionContext, PrintingContext printingContext, Forms.Module.Common.Model.ModelEditorBase model, int availableWidth) {
			bool visible = true;
			if (this.IsVisible != null) {
				try {
					visible = Convert.ToBoolean(this.IsVisible.Evaluate(editionContext, model));
				} catch {
					// A failed evaluation means visible, the same outcome the other elements reach
					// by leaving the default.
					visible = true;
				}
			}
			if (visible) {
				// With no image nothing is printed, even when Content is present.
				if (this.ImageReference != null) {
					System.Drawing.Bitmap backgroundImage = printingContext.GetBitmap(this.ImageReference);
					// Print uses the real bitmap size, not ImageReference.Width, when Width is
					// unset.
					int imageWidth = this.Width ?? backgroundImage.Width;
					// For example, a 1000×500 bitmap at width 300 gives 150.
					double height = (double) backgroundImage.Height / backgroundImage.Width * imageWidth;
					PrintingImage image = new PrintingImage(backgroundImage, imageWidth);
					PrintingElement element;
					if (this.Content != null) {
						// The content is drawn over the image in a pile and laid out at the image
						// width.
						element = new PrintingPile(image, this.Content.GeneratePdf(editionContext, printingContext, model, imageWidth));
					} else {
						element = image;
					}
					// The box fixes the printed size to the image area, and Margin is added
					// outside it.
					return new PrintingBorder(new PrintingBox(element, imageWidth, height), this.Margin, null, null) {
						Fit = true,
						HorizontalAlignment = this.HorizontalAlignment ?? 0,
						VerticalAlignment = this.VerticalAlignment ?? 0,
					};
				} else {
					return null;
				}
			} else {
				return null;
			}
		}

		#region Constructors and readers/writers
		/// <summary>
		/// Initializes a new instance of the <see cref="ImageElement" /> class.
		/// </summary>
		/// <param name="entities">The entities that will be contained the element.</param>
		/// <param name="id">The identifier in the container.</param>
		internal ImageElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) {
		}

		internal override void SetParent(Entity parent) {
			base.SetParent (parent);
			if (m_IsVisible != null) m_IsVisible.SetParent(this);
			if (m_Tooltip != null) m_Tooltip.SetParent(this);
		}

		/// <summary>
		/// Read data from xml and resolve its references.
		/// </summary>
		/// <param name="entities">A dictionary containing the entities by id.</param>
		/// <param name="element">The xml element.</param>
		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
			m_Margin = Entity.ReadInt(this, entities, element, "Margin", 2);
			// Both alignments default to 0.5, centred, as the schema declares.
			m_HorizontalAlignment = Entity.ReadNullableDouble(this, entities, element, "HorizontalAlignment", HAlign.center);
			m_VerticalAlignment = Entity.ReadNullableDouble(this, entities, element, "VerticalAlignment", VAlign.center);
			m_IsVisible = Entity.ReadEntity(this, entities, element, "IsVisible", (Expression) null);
			m_Width = Entity.ReadNullableInt(this, entities, element, "Width", null);
			m_ImageReference = (Image) Entity.ReadEntity(this, entities, element, "ImageReference", (Image) null);
			m_Tooltip = Entity.ReadEntity(this, entities, element, "Tooltip", (Expression) null);
			base.ReadData(entities, element);
		}
		#endregion
		#region Properties
		/// <summary>
		/// Size of the border, in pixels
		/// </summary>
		public int Margin {
			get {
				return m_Margin;
			}
			set {
				m_Margin = value;
			}
		}

		/// <summary>
		/// Alignment ratio (&lt; 0.5 aligned on start of column or narrowest, &gt; 0.5 aligned on end, = 0.5 aligned on centers) of the element, left empty to stretch to the whole available width
		/// </summary>
		public double? HorizontalAlignment {
			get {
				return m_HorizontalAlignment;
			}
			set {
				m_HorizontalAlignment = value;
			}
		}

		/// <summary>
		/// Alignment ratio (&lt; 0.5 aligned on start of column or narrowest, &gt; 0.5 aligned on end, = 0.5 aligned on centers) of the element, left empty to stretch to the whole available width
		/// </summary>
		public double? VerticalAlignment {
			get {
				return m_VerticalAlignment;
			}
			set {
				m_VerticalAlignment = value;
			}
		}

		/// <summary>
		/// Angular expression evaluating to a boolean, see Expression
		/// </summary>
		public Expression IsVisible {
			get {
				return m_IsVisible;
			}
			set {
				m_IsVisible = value;
			}
		}

		/// <summary>
		/// Width of view, in pixels, or null to use the width of the image
		/// </summary>
		public int? Width {
			get {
				return m_Width;
			}
			set {
				m_Width = value;
			}
		}

		/// <summary>
		/// The underlying image object to show
		/// </summary>
		public Image ImageReference {
			get {
				return m_ImageReference;
			}
			set {
				m_ImageReference = value;
			}
		}

		/// <summary>
		/// Angular expression evaluating into a tooltip, see Expression
		/// </summary>
		public Expression Tooltip {
			get {
				return m_Tooltip;
			}
			set {
				m_Tooltip = value;
			}
		}
		#endregion

		#region Visitor pattern
		/// <summary>
		/// External visitor dispatch method.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		/// <remarks>To be implemented in final classes (abtract or not) with:
		/// visitor.Visit(this)
		/// </remarks>
		public override void Accept(IEntityVisitor visitor) {
			visitor.Visit(this);
		}

		/// <summary>
		/// External switch dispatch method.
		/// </summary>
		/// <param name="s">The switch.</param>
		/// <typeparam name="T">The type of the returned object</typeparam>
		/// <returns>the 'switched' object</returns>
		/// <remarks>to be implemented in final classes (abtract or not) with:
		/// return s.Get(this)
		/// </remarks>
		public override T Accept<T>(IEntitySwitch<T> s) {
			return s.Get(this);
		}

		/// <summary>
		/// External visitor dispatch method.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		/// <remarks>To be implemented in final classes (abtract or not) with:
		/// visitor.Visit(this)
		/// </remarks>
		public override void Accept(IElementVisitor visitor) {
			visitor.Visit(this);
		}

		/// <summary>
		/// External switch dispatch method.
		/// </summary>
		/// <param name="s">The switch.</param>
		/// <typeparam name="T">The type of the returned object</typeparam>
		/// <returns>the 'switched' object</returns>
		/// <remarks>to be implemented in final classes (abtract or not) with:
		/// return s.Get(this)
		/// </remarks>
		public override T Accept<T>(IElementSwitch<T> s) {
			return s.Get(this);
		}
		#endregion

		#region Member variables
		private int m_Margin;
		private double? m_HorizontalAlignment;
		private double? m_VerticalAlignment;
		private Expression m_IsVisible;
		private int? m_Width;
		private Image m_ImageReference;
		private Expression m_Tooltip;
		#endregion
	}
}
