namespace Forms.Module.Common.Entities {
	using System;
	using System.Linq;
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

	/// <type-element-entity inherits="Forms.Module.Common.Element" localized="true"> 
	/// <property name="Content" type="Forms.Module.Common.Element[]"/>
	/// <property name="Margin" type="int" default="0"/>
	/// <property name="HorizontalAlignment" type="double?" optional="true"/>
	/// <property name="VerticalAlignment" type="double?" default="Forms.Module.Common.VAlign.center"/>
	/// <property name="IsVisible" type="Forms.Module.Common.Expression" optional="true"/>
	/// <property name="Width" type="int?" optional="true"/>
	/// <property name="Height" type="int" default="200"/>
	/// </type-element-entity>
	public sealed class PanelElement : Element {
		/// <summary>
		/// Gets the height.
		/// </summary>
		/// <value>The height.</value>
		public override int GetHeight() {
			// Always the declared Height; children that are taller overflow rather than enlarge
			// the panel.
			return this.Height;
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
		/// Gets the width.
		/// </summary>
		/// <returns>The width.</returns>
		public override int GetWidth() {
			// DefaultWidth is always 400, so the 16 fallback is never used.
			return this.Width ?? this.DefaultWidth ?? 16;
		}

		/// <summary>
		/// Registers the context.
		/// </summary>
		/// <param name="registrationContext">The registration context.</param>
		public override void RegisterContext(RegistrationContext registrationContext) {
			// Content is not null after ReadData because the read defaults to an empty array; a
			// null assigned through the setter would throw here.
			foreach (var element in Content) {
				element.RegisterContext(registrationContext);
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
			// Width is resolved as Width, else the 400 default, before it is handed to the shared
			// container writer.
			ContainableElement.GenerateHtml(writer, context, view, availableWidth, this.IsVisible, this.Margin, this.HorizontalAlignment, this.VerticalAlignment, (this.Width == null ? this.DefaultWidth : this.Width.Value), GenerateHtmlContent, forTouchDevice, omitContainer, ignoreAngular);
		}

		public void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer) {
			writer.WriteStartElement("div");
			if (this.IsVisible != null) {
				writer.WriteAttributeString("ng-show", this.IsVisible.GetAngularExpression());
			}
			// position: relative makes this div the positioning origin for the absolutely placed
			// children below.
			writer.WriteAttributeString("style", string.Format("width: {0}px; height: {1}px; position: relative;", availableWidth, this.Height));
			foreach (var element in Content) {
				int width = element.GetWidth();
				int height = element.GetHeight();
				// The free space is split by the alignment ratio. For example, availableWidth 400,
				// child width 100 and ratio 0.5 give left = 150. A child wider than the panel gets
				// a negative offset.
				int left = (int) ((availableWidth - width) * element.GetHorizontalAlignment());
				// Vertical placement uses the panel's own Height, not availableWidth. For example,
				// Height 200, child height 50 and ratio 1 give top = 150.
				int top = (int) ((this.Height - height) * element.GetVerticalAlignment());
				writer.WriteStartElement("div");
				writer.WriteAttributeString("style", string.Format("position: absolute; left: {0}px; top: {1}px; width: {2}px;", left, top, width));
				// The child is told to omit its container (true) because this wrapper div already
				// positions and sizes it.
				element.GenerateHtml(writer, context, view, width, forTouchDevice, true, false);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		public override PrintingElement GeneratePdf(EditionContext editionContext, PrintingContext printingContext, Forms.Module.Common.Model.ModelEditorBase model, int availableWidth) {
			// An expression that throws or fails to convert leaves the panel visible.
			bool visible = true;
			if (this.IsVisible != null) {
				try {
					visible = Convert.ToBoolean(this.IsVisible.Evaluate(editionContext, model));
				} catch {
				}
			}
			if (visible) {
				// Each child is printed at the panel's full availableWidth, not at its own width,
				// so print layout can differ from the HTML offsets.
				return new PrintingBorder(new PrintingPile(Content.Select(delegate(Element c) {
					return c.GeneratePdf(editionContext, printingContext, model, availableWidth);
				}).ToArray()) { Height = this.Height }, this.Margin, null, null) {
					// Fit together with the alignments positions the bordered pile; missing
					// alignments count as 0, the start.
					Fit = true,
					HorizontalAlignment = this.HorizontalAlignment ?? 0,
					VerticalAlignment = this.VerticalAlignment ?? 0,
				};
			} else {
				return null;
			}
		}

		#region Constructors and readers/writers
		/// <summary>
		/// Initializes a new instance of the <see cref="PanelElement" /> class.
		/// </summary>
		/// <param name="entities">The entities that will be contained the element.</param>
		/// <param name="id">The identifier in the container.</param>
		internal PanelElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) {
		}

		internal override void SetParent(Entity parent) {
			base.SetParent (parent);
			// Children and the visibility expression must be reparented to this panel after the
			// base call.
			foreach (Element element in m_Content) element.SetParent(this);
			if (m_IsVisible != null) m_IsVisible.SetParent(this);
		}

		/// <summary>
		/// Read data from xml and resolve its references.
		/// </summary>
		/// <param name="entities">A dictionary containing the entities by id.</param>
		/// <param name="element">The xml element.</param>
		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
			// A missing Content reads as an empty array, so the loops over Content never see null
			// from the XML.
			m_Content = Entity.ReadEntities(this, entities, element, "Content", new Element[] { });
			m_Margin = Entity.ReadInt(this, entities, element, "Margin", 0);
			m_HorizontalAlignment = Entity.ReadNullableDouble(this, entities, element, "HorizontalAlignment", null);
			// The stored vertical default is 0.5, the centre, while GetVerticalAlignment treats
			// null as 0.
			m_VerticalAlignment = Entity.ReadNullableDouble(this, entities, element, "VerticalAlignment", VAlign.center);
			m_IsVisible = Entity.ReadEntity(this, entities, element, "IsVisible", (Expression) null);
			m_Width = Entity.ReadNullableInt(this, entities, element, "Width", null);
			m_Height = Entity.ReadInt(this, entities, element, "Height", 200);
			base.ReadData(entities, element);
		}
		#endregion
		#region Properties
		public Element[] Content {
			get {
				return m_Content;
			}
			set {
				m_Content = value;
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
		/// Gets the default width, in pixels.
		/// </summary>
		public int? DefaultWidth {
			get {
				// Fixed 400-pixel width, used when Width is null.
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
		private Element[] m_Content;
		private int m_Margin;
		private double? m_HorizontalAlignment;
		private double? m_VerticalAlignment;
		private Expression m_IsVisible;
		private int? m_Width;
		private int m_Height;
		#endregion
	}
}
