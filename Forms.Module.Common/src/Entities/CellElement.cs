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

	/// <type-element-entity primitive-name="Cell" localized="true">
	/// <property name="Content" type="Forms.Module.Common.ContainableElement" optional="true"/>
	/// <property name="LeftBorderStyle" type="Forms.Module.Common.CellBorderStyle" default="Forms.Module.Common.CellBorderStyle.None"/>
	/// <property name="TopBorderStyle" type="Forms.Module.Common.CellBorderStyle" default="Forms.Module.Common.CellBorderStyle.None"/>
	/// <property name="RightBorderStyle" type="Forms.Module.Common.CellBorderStyle" default="Forms.Module.Common.CellBorderStyle.None"/>
	/// <property name="BottomBorderStyle" type="Forms.Module.Common.CellBorderStyle" default="Forms.Module.Common.CellBorderStyle.None"/>
	/// <property name="BackgroundStyle" type="Forms.Module.Common.CellBackgroundStyle" default="Forms.Module.Common.CellBackgroundStyle.None"/> 
	/// </type-element-entity>
	public sealed class CellElement : ContainerElement {

		/// <summary>
		/// Size and alignment are reported as 0; the surrounding table sets the cell's geometry.
		/// </summary>
		public override double GetHorizontalAlignment() {
			return 0;
		}

		/// <summary>
		/// Gets the width
		/// </summary>
		public override int GetWidth() {
			return 0;
		}

		public override int GetHeight() {
			return 0;
		}

		/// <summary>
		/// Only the content is written, with no cell markup, and its own container is kept (false).
		/// omitContainer is ignored.
		/// </summary>
		public override void GenerateHtml(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer, bool ignoreAngular) {
			if (this.Content != null) {
				this.Content.GenerateHtml(writer, context, view, availableWidth, forTouchDevice, false, ignoreAngular);
			}
		}

		#region Constructors and readers/writers
		/// <summary>
		/// Initializes a new instance of the <see cref="CellElement" /> class.
		/// </summary>
		/// <param name="entities">The entities that will be contained the element.</param>
		/// <param name="id">The identifier in the container.</param>
		internal CellElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) {
		}

		/// <summary>
		/// There are no child entities of its own to reparent; Content is handled by the base.
		/// </summary>
		internal override void SetParent(Entity parent) {
			base.SetParent (parent);
		}

		/// <summary>
		/// Read data from xml and resolve its references.
		/// </summary>
		/// <param name="entities">A dictionary containing the entities by id.</param>
		/// <param name="element">The xml element.</param>
		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
			// Each border and the background default to None when the attribute is missing.
			m_LeftBorderStyle = Entity.ReadEnum<CellBorderStyle>(this, entities, element, "LeftBorderStyle", CellBorderStyle.None);
			m_TopBorderStyle = Entity.ReadEnum<CellBorderStyle>(this, entities, element, "TopBorderStyle", CellBorderStyle.None);
			m_RightBorderStyle = Entity.ReadEnum<CellBorderStyle>(this, entities, element, "RightBorderStyle", CellBorderStyle.None);
			m_BottomBorderStyle = Entity.ReadEnum<CellBorderStyle>(this, entities, element, "BottomBorderStyle", CellBorderStyle.None);
			m_BackgroundStyle = Entity.ReadEnum<CellBackgroundStyle>(this, entities, element, "BackgroundStyle", CellBackgroundStyle.None);
			base.ReadData(entities, element);
		}
		#endregion
		#region Properties
		/// <summary>
		/// Left (west) border style
		/// </summary>
		public CellBorderStyle LeftBorderStyle {
			get {
				return m_LeftBorderStyle;
			}
			set {
				m_LeftBorderStyle = value;
			}
		}

		/// <summary>
		/// Top (north) border style
		/// </summary>
		public CellBorderStyle TopBorderStyle {
			get {
				return m_TopBorderStyle;
			}
			set {
				m_TopBorderStyle = value;
			}
		}

		/// <summary>
		/// Right (east) border style
		/// </summary>
		public CellBorderStyle RightBorderStyle {
			get {
				return m_RightBorderStyle;
			}
			set {
				m_RightBorderStyle = value;
			}
		}

		/// <summary>
		/// Bottom (south) border style
		/// </summary>
		public CellBorderStyle BottomBorderStyle {
			get {
				return m_BottomBorderStyle;
			}
			set {
				m_BottomBorderStyle = value;
			}
		}

		/// <summary>
		/// Background style
		/// </summary>
		public CellBackgroundStyle BackgroundStyle {
			get {
				return m_BackgroundStyle;
			}
			set {
				m_BackgroundStyle = value;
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
		private CellBorderStyle m_LeftBorderStyle;
		private CellBorderStyle m_TopBorderStyle;
		private CellBorderStyle m_RightBorderStyle;
		private CellBorderStyle m_BottomBorderStyle;
		private CellBackgroundStyle m_BackgroundStyle;
		#endregion
	}
}
