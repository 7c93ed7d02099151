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
	/// <property name="Content" type="Forms.Module.Common.ContainableElement"/>
	/// <property name="Height" type="int" default="200"/>
	/// <property name="Margin" type="int" default="0"/>
	/// <property name="HorizontalAlignment" type="double?" optional="true"/>
	/// <property name="VerticalAlignment" type="double?" default="Forms.Module.Common.VAlign.center"/>
	/// <property name="IsVisible" type="Forms.Module.Common.Expression" optional="true"/>
	/// <property name="Width" type="int?" optional="true"/>
	/// <property name="StretchVertical" type="bool" default="false"/>
	///
	/// </content-element-entity>
	public sealed class ScrollViewerElement : ContainerElement {
		/// <summary>
		/// Gets the Height
		/// </summary>
		public override int GetHeight() {
			// The declared Height is always reported, even when StretchVertical is set; the
			// stretch flag is not consulted here.
			return this.Height;
		}

		/// <summary>
		/// Gets the horizontal alignment of element.
		/// </summary>
		public override double GetHorizontalAlignment() {
			// An unset horizontal alignment reports 0 to callers, the start position, while the
			// HTML path passes the null on unchanged.
			return this.HorizontalAlignment ?? 0;
		}

		/// <summary>
		/// Gets the vertical alignment of element.
		/// </summary>
		public override double GetVerticalAlignment() {
			return this.VerticalAlignment ?? 0;
		}

		/// <summary>
		/// Gets the width
		/// </summary>
		public override int GetWidth() {
			// Width wins over DefaultWidth; DefaultWidth is always 400 here, so the final 16 is
			// never reached.
			return this.Width ?? this.DefaultWidth ?? 16;
		}

		/// <summary>
		/// Registers the context.
		/// </summary>
		/// <param name="registrationContext">The registration context.</param>
		public override void RegisterContext(RegistrationContext registrationContext) {
			// Content is dereferenced without a null check, so a viewer read without Content
			// throws here.
			this.Content.RegisterContext(registrationContext);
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
			// The wrapper gets the resolved width: Width when set, otherwise DefaultWidth (400).
			// GenerateHtmlContent is handed in to draw the inner part.
			ContainableElement.GenerateHtml(writer, context, view, availableWidth, this.IsVisible, this.Margin, this.HorizontalAlignment, this.VerticalAlignment, (this.Width == null ? this.DefaultWidth : this.Width.Value), GenerateHtmlContent, forTouchDevice, omitContainer, ignoreAngular);
		}

		/// <summary>
		/// Writes a fixed-height box that scrolls vertically only; the content is laid out at the
		/// full available width, so wide content is clipped rather than scrolled sideways.
		/// </summary>
		public void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer) {
			writer.WriteStartElement("div");
			// The show binding is written only when a visibility expression exists; otherwise the
			// box is always shown in the browser.
			if (this.IsVisible != null) {
				writer.WriteAttributeString("ng-show", this.IsVisible.GetAngularExpression());
			}
			// overflow-x: hidden comes after overflow: auto so the horizontal rule overrides the
			// shorthand, leaving only a vertical scrollbar.
			writer.WriteAttributeString("style", string.Format("width: {0}px; height: {1}px; position: relative;overflow: auto;overflow-x: hidden;", availableWidth, this.Height));
			if (this.Content != null) {
				// The false, false arguments make the child emit its own container and keep its
				// Angular bindings.
				this.Content.GenerateHtml(writer, context, view, availableWidth, forTouchDevice, false, false);
			}
			writer.WriteEndElement();
		}

		public override PrintingElement GeneratePdf(EditionContext editionContext, PrintingContext printingContext, Forms.Module.Common.Model.ModelEditorBase model, int availableWidth) {
			// With no expression, or one that throws or cannot be converted, the element prints as
			// visible.
			bool visible = true;
			if (this.IsVisible != null) {
				try {
					visible = Convert.ToBoolean(this.IsVisible.Evaluate(editionContext, model));
				} catch {
				}
			}
			if (visible) {
				// The inner border of width 0 uses the theme colour and the outer border applies
				// Margin as spacing. Height is not passed, so the printed block takes its
				// content's height rather than the scroll height.
				return new PrintingBorder(new PrintingBorder(this.Content == null ? null : this.Content.GeneratePdf(editionContext, printingContext, model, availableWidth), 0, Theme.InactiveControlLightLight, null), this.Margin, null, null);
			} else {
				return null;
			}
		}

		#region Constructors and readers/writers
		/// <summary>
		/// Initializes a new instance of the <see cref="ScrollViewerElement" /> class.
		/// </summary>
		/// <param name="entities">The entities that will be contained the element.</param>
		/// <param name="id">The identifier in the container.</param>
		internal ScrollViewerElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) {
		}

		/// <summary>
		/// The visibility expression is reparented to this element after the base call; Content is
		/// not reparented here.
		/// </summary>
		internal override void SetParent(Entity parent) {
			base.SetParent (parent);
			if (m_IsVisible != null) m_IsVisible.SetParent(this);
		}

		/// <summary>
		/// Read data from xml and resolve its references.
		/// </summary>
		/// <param name="entities">A dictionary containing the entities by id.</param>
		/// <param name="element">The xml element.</param>
		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
			// Defaults match the schema above: Height 200, Margin 0, VerticalAlignment 0.5, which
			// is the centre. The base fields are read last.
			m_Height = Entity.ReadInt(this, entities, element, "Height", 200);
			m_Margin = Entity.ReadInt(this, entities, element, "Margin", 0);
			m_HorizontalAlignment = Entity.ReadNullableDouble(this, entities, element, "HorizontalAlignment", null);
			// Stored default is 0.5, yet GetVerticalAlignment falls back to 0 only when the value
			// is explicitly null.
			m_VerticalAlignment = Entity.ReadNullableDouble(this, entities, element, "VerticalAlignment", VAlign.center);
			m_IsVisible = Entity.ReadEntity(this, entities, element, "IsVisible", (Expression) null);
			m_Width = Entity.ReadNullableInt(this, entities, element, "Width", null);
			m_StretchVertical = Entity.ReadBool(this, entities, element, "StretchVertical", false);
			base.ReadData(entities, element);
		}
		#endregion
		#region Properties
		/// <summary>
		/// Height of view, in pixels
		/// </summary>
		public int Height {
			get {
				return m_Height;
			}
			set {
				m_Height = value;
			}
		}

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
		/// Width of view, in pixels, or null to use the default width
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
		/// Fill the remaining vertical space. If true, the Height property is considered the minimum height.
		/// </summary>
		public bool StretchVertical {
			get {
				return m_StretchVertical;
			}
			set {
				m_StretchVertical = value;
			}
		}

		/// <summary>
		/// Gets the default width, in pixels.
		/// </summary>
		public int? DefaultWidth {
			get {
				// Fixed at 400 pixels; this is used when Width is null.
				return (int?) (400);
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
		private int m_Height;
		private int m_Margin;
		private double? m_HorizontalAlignment;
		private double? m_VerticalAlignment;
		private Expression m_IsVisible;
		private int? m_Width;
		private bool m_StretchVertical;
		#endregion
	}
}
