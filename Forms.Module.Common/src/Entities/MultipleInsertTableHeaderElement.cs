namespace Forms.Module.Common.Entities
{
  using Forms.Module.Common.Model;
  using System;
  using System.Collections.Generic;
  using System.Xml;

  /// <summary>
  /// Represents an header for the multiple insert table model field.
  /// </summary>
  public sealed class MultipleInsertTableHeaderElement : ContainerElement
  {
    /// <summary>
    /// The label.
    /// </summary>
    private TranslatedRichText m_Label;
    /// <summary>
    /// The expression of label.
    /// </summary>
    private Expression m_ExpressionLabel;
    /// <summary>
    /// The weight.
    /// </summary>
    private double m_Weight;
    /// <summary>
    /// The tooltip.
    /// </summary>
    private Expression m_Tooltip;

    #region Overrides

    /// <summary>
    /// Gets the horizontal alignment of the element.
    /// </summary>
    /// <returns>The horizontal alignment of the element.</returns>
    public override double GetHorizontalAlignment()
    {
      // Fixed zero: headers are placed by the table's own column layout, not by alignment.
      return 0;
    }

    /// <summary>
    /// Gets the natural width of the element.
    /// </summary>
    /// <returns>The natural width of the element.</returns>
    public override int GetWidth()
    {
      return 0;
    }

    /// <summary>
    /// Gets the height of the element without exceeding a given height.
    /// </summary>
    /// <returns>The height of the element.</returns>
    public override int GetHeight()
    {
      return 0;
    }

    /// <summary>
    /// Generates HTML for the element.
    /// </summary>
    /// <param name="writer">The writer to use.</param>
    /// <param name="context">The context of the edition.</param>
    /// <param name="view">The view.</param>
    /// <param name="availableWidth">The available width for the element.</param>
    /// <param name="forTouchDevice">A flag telling whether we are generating HTML for a touch device.</param>
    /// <param name="omitContainer">A flag telling if the container of the element must be omitted.</param>
    /// <param name="ignoreAngular">A flag telling whether to ignore angular.</param>
    public override void GenerateHtml(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer, bool ignoreAngular)
    {
      // A header without content produces no HTML at all.
      if (this.Content != null)
      {
        this.Content.GenerateHtml(writer, context, view, availableWidth, forTouchDevice, false, ignoreAngular);
      }
    }

    #endregion

    #region Referenceable

    /// <summary>
    /// Creates an empty content element with an id.
    /// </summary>
    /// <param name="entities">The entities that already exist in the context.</param>
    /// <param name="id">The id.</param>
    internal MultipleInsertTableHeaderElement(Dictionary<Guid, Entity> entities, Guid id)
      : base(entities, id)
    {
    }

    /// <summary>
    /// Sets the parent.
    /// </summary>
    /// <param name="parent">The parent.</param>
    internal override void SetParent(Entity parent)
    {
      base.SetParent(parent);
      // Each optional child is reparented only when it was read, since any of them may be missing.
      if (this.m_Label != null) this.m_Label.SetParent(this);
      if (this.m_ExpressionLabel != null) this.m_ExpressionLabel.SetParent(this);
      if (this.m_Tooltip != null) this.m_Tooltip.SetParent(this);
    }

    #endregion

    #region Entity

    /// <summary>
    /// Reads the data of an XML element.
    /// </summary>
    /// <param name="entities">The entities that already exist in the context, before reading the element.</param>
    /// <param name="element">The XML element.</param>
    internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
    {
      // Label and ExpressionLabel may both be set; the HTML rows mode and the column mode decide
      // which one is shown.
      this.m_Label =
        ReadEntity<TranslatedRichText>(this, entities, element, "Label", null);
      this.m_ExpressionLabel =
        ReadEntity<Expression>(this, entities, element, "ExpressionLabel", null);
      // The weight defaults to 1, so headers with no weight set share the width equally. A total
      // weight of zero would leave the width split undefined.
      this.m_Weight =
        ReadDouble(this, entities, element, "Weight", 1);
      this.m_Tooltip =
        ReadEntity<Expression>(this, entities, element, "Tooltip", null);
      base.ReadData(entities, element);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the label.
    /// </summary>
    public TranslatedRichText Label
    {
      get
      {
        return this.m_Label;
      }

      set
      {
        this.m_Label = value;
      }
    }

    /// <summary>
    /// Gets or sets the expression label.
    /// </summary>
    public Expression ExpressionLabel
    {
      get
      {
        return this.m_ExpressionLabel;
      }

      set
      {
        this.m_ExpressionLabel = value;
      }
    }

    /// <summary>
    /// Gets or sets the weight.
    /// </summary>
    public double Weight
    {
      get
      {
        return this.m_Weight;
      }

      set
      {
        this.m_Weight = value;
      }
    }

    /// <summary>
    /// Gets or sets the tooltip.
    /// </summary>
    public Expression Tooltip
    {
      get
      {
        return this.m_Tooltip;
      }

      set
      {
        this.m_Tooltip = value;
      }
    }

    #endregion

    #region Switch

    /// <summary>
    /// Accepts the specified visitor.
    /// </summary>
    /// <param name="visitor">The visitor.</param>
    public override void Accept(IEntityVisitor visitor)
    {
      visitor.Visit(this);
    }

    /// <summary>
    /// Accepts the specified switch.
    /// </summary>
    /// <typeparam name="T">The type of the return value.</typeparam>
    /// <param name="s">The switch.</param>
    /// <returns>The transformed value.</returns>
    public override T Accept<T>(IEntitySwitch<T> s)
    {
      return s.Get(this);
    }

    /// <summary>
    /// Accepts the specified visitor.
    /// </summary>
    /// <param name="visitor">The visitor.</param>
    public override void Accept(IElementVisitor visitor)
    {
      visitor.Visit(this);
    }

    /// <summary>
    /// Accepts the specified switch.
    /// </summary>
    /// <typeparam name="T">The type of the return value.</typeparam>
    /// <param name="s">The switch.</param>
    /// <returns>The transformed value.</returns>
    public override T Accept<T>(IElementSwitch<T> s)
    {
      return s.Get(this);
    }

    #endregion
  }
}
