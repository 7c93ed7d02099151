/*
 * Base for fields whose value comes from a Formula expression rather than user input. Its
 * default-value expression is always the text "null", and subclasses supply the client expression
 * and dispatch for the computed-field visitors. ReadData reads Formula before passing the element
 * on to ModelField, and SetParent attaches the formula to this field.
 */
namespace Forms.Module.Common.Entities
{
  using System;
  using System.Collections.Generic;
  using System.Xml;

  public abstract class ComputedModelField : ModelField
  {
    private Expression m_Formula;

    public override string GetDefaultValueAngularExpression()
    {
      return "null";
    }

    public abstract string GetAngularExpression();

    public abstract void Accept(IComputedModelFieldVisitor visitor);
    public abstract T Accept<T>(IComputedModelFieldSwitch<T> s);

    internal ComputedModelField(Dictionary<Guid, Entity> entities, Guid id)
      : base(entities, id)
    {
    }

    internal override void SetParent(Entity parent)
    {
      base.SetParent(parent);
      // Formula stays null when the XML has no Formula element, so it is attached only when
      // present.
      if (m_Formula != null) m_Formula.SetParent(this);
    }
    internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
    {
      m_Formula = ReadEntity(this, entities, element, "Formula", (Expression)null);
      base.ReadData(entities, element);
    }

    public Expression Formula
    {
      get
      {
        return m_Formula;
      }
      set
      {
        m_Formula = value;
      }
    }
  }
}
