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

	/// <type-element-entity primitive-name="Tab" inherits="Forms.Module.Common.ContainerElement" localized="true">
	/// <property name="Title" type="Forms.Module.Common.TranslatedString"/>
	/// <property name="Content" type="Forms.Module.Common.ContainableElement" optional="true"/>
	/// <property name="Visibility" type="Forms.Module.Common.Expression" optional="true"/>
	/// <property name="OnClick" type="Forms.Module.Common.FunctionCall" optional="true"/> 
	/// </type-element-entity>
	public sealed class TabElement : ContainerElement {

		/// <summary>
		/// These zeros are placeholders: a tab takes part in no size or alignment calculation of
		/// its own.
		/// </summary>
		public override int GetHeight() {
			return 0;
		}

		public override double GetHorizontalAlignment() {
			return 0;
		}

		public override int GetWidth() {
			return 0;
		}

		/// <summary>
		/// The content is written directly, with no wrapper, margin or visibility binding.
		/// omitContainer is ignored, while ignoreAngular is passed on.
		/// </summary>
		public override void GenerateHtml(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer, bool ignoreAngular) {
			if (this.Content != null) {
				this.Content.GenerateHtml(writer, context, view, availableWidth, forTouchDevice, false, ignoreAngular);
			}
		}

		#region Constructors and readers/writers
		/// <summary>
		/// Initializes a new instance of the <see cref="TabElement" /> class.
		/// </summary>
		/// <param name="entities">The entities that will be contained the element.</param>
		/// <param name="id">The identifier in the container.</param>
		internal TabElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) {
		}

		internal override void SetParent(Entity parent) {
			base.SetParent (parent);
			// Each optional part is reparented only when present.
			if (m_Title != null) m_Title.SetParent(this);
			if (m_Visibility != null) m_Visibility.SetParent(this);
			if (m_OnClick != null) m_OnClick.SetParent(this);
		}

		/// <summary>
		/// Read data from xml and resolve its references.
		/// </summary>
		/// <param name="entities">A dictionary containing the entities by id.</param>
		/// <param name="element">The xml element.</param>
		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element) {
			// Content is read by the base class in base.ReadData.
			m_Title = Entity.ReadEntity(this, entities, element, "Title", (TranslatedString) null);
			m_Visibility = Entity.ReadEntity(this, entities, element, "Visibility", (Expression) null);
			m_OnClick = Entity.ReadEntity(this, entities, element, "OnClick", (FunctionCall) null);
			base.ReadData(entities, element);
		}
		#endregion
		#region Properties
		/// <summary>
		/// Title to show in tab
		/// </summary>
		public TranslatedString Title {
			get {
				return m_Title;
			}
			set {
				m_Title = value;
			}
		}

		/// <summary>
		/// Angular expression evaluating to a boolean, override to always show/hide, see Expression
		/// </summary>
		public Expression Visibility {
			get {
				return m_Visibility;
			}
			set {
				m_Visibility = value;
			}
		}

		/// <summary>
		/// Optional override of function executed when clicking a tab, see FunctionCall
		/// </summary>
		public FunctionCall OnClick {
			get {
				return m_OnClick;
			}
			set {
				m_OnClick = value;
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
		private TranslatedString m_Title;
		private Expression m_Visibility;
		private FunctionCall m_OnClick;
		#endregion
	}
}
