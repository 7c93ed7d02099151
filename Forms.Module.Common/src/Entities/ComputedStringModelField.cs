/*
 * Models a text field computed by the inherited Formula, reporting Mandatory as false. Unlike the
 * integer and real variants, GetAngularExpression returns the formula's client expression
 * unwrapped, so MinLength and MaxLength do not appear in it. GetReferencedFields gathers the
 * formula's fields and then this field. ReadData reads the length limits before ComputedModelField
 * reads the formula.
 */
namespace Forms.Module.Common.Entities
{
  using System;
  using System.Collections.Generic;
  using System.Xml;
  using Forms.Module.Contracts;

  public sealed class ComputedStringModelField : ComputedModelField, IStringModelField
  {
    public bool Mandatory
    {
      get
      {
        return false;
      }
    }

    public override string GetAngularExpression()
    {
      if (Formula != null)
      {
        // Uses the string-returning overload of the formula's client expression, with no
        // validation call around it.
        return Formula.GetAngularExpression();
      }

      // Text for the JavaScript null literal, returned when no formula is set.
      return "null";
    }

    internal override void GetReferencedFields(List<ModelField> fields)
    {
      if (Formula != null) Formula.GetReferencedFields(fields);
      // Prevents a second entry for this field when the formula already referenced it.
      if (!fields.Contains(this))
      {
        fields.Add(this);
      }
    }

    private int m_MinLength;
    private int m_MaxLength;

    internal ComputedStringModelField(Dictionary<Guid, Entity> entities, Guid id)
      : base(entities, id)
    {
    }

    internal override void SetParent(Entity parent)
    {
      base.SetParent(parent);
    }
    internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
    {
      // When the element gives no length limits, 0 and int.MaxValue are passed as the defaults.
      m_MinLength = ReadInt(this, entities, element, "MinLength", 0);
      m_MaxLength = ReadInt(this, entities, element, "MaxLength", int.MaxValue);
      base.ReadData(entities, element);
    }

    public int MinLength
    {
      get
      {
        return m_MinLength;
      }
      set
      {
        m_MinLength = value;
      }
    }
    public int MaxLength
    {
      get
      {
        return m_MaxLength;
      }
      set
      {
        m_MaxLength = value;
      }
    }

    public override void Accept(IEntityVisitor visitor)
    {
      visitor.Visit(this);
    }
    public override T Accept<T>(IEntitySwitch<T> s)
    {
      return s.Get(this);
    }

    public override void Accept(IComputedModelFieldVisitor visitor)
    {
      visitor.Visit(this);
    }
    public override void Accept(IModelFieldVisitor visitor)
    {
      visitor.Visit(this);
    }

    public override T Accept<T>(IComputedModelFieldSwitch<T> s)
    {
      return s.Get(this);
    }
    public override T Accept<T>(IModelFieldSwitch<T> s)
    {
      return s.Get(this);
    }
  }
}
