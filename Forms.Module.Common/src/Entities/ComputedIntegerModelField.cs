/*
 * Models an integer field whose value is computed by the inherited Formula rather than entered, so
 * it reports Mandatory and IsUsedAsPracticianId as false. GetAngularExpression wraps the formula's
 * client expression in an fm_validate_integer call carrying the bounds. GetReferencedFields
 * gathers the formula's fields and then this field. ReadData reads the bounds before
 * ComputedModelField reads the formula.
 */
namespace Forms.Module.Common.Entities
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Text;
  using System.Xml;
  using Forms.Module.Contracts;

  public sealed class ComputedIntegerModelField : ComputedModelField, IIntegerModelField
  {
    public bool IsUsedAsPracticianId
    {
      get
      {
        return false;
      }
    }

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
        var b = new StringBuilder();
        b.Append("fm_validate_integer(");
        Formula.GetAngularExpression(b);
        // With MinValue 0 and MaxValue 10 the result is "fm_validate_integer(<formula>, 0, 10)";
        // the invariant culture keeps number formatting stable whatever the server culture is.
        b.AppendFormat(CultureInfo.InvariantCulture, ", {0}, {1})", MinValue, MaxValue);
        return b.ToString();
      }

      // The JavaScript literal null as text, not a C# null, so callers can always splice the
      // result into generated script.
      return "null";
    }

    internal override void GetReferencedFields(List<ModelField> fields)
    {
      // Formula fields go in first; the Contains check keeps this field from being added twice
      // when the formula refers back to it or the same list is passed again.
      if (Formula != null) Formula.GetReferencedFields(fields);
      if (!fields.Contains(this))
      {
        fields.Add(this);
      }
    }

    private int m_MinValue;
    private int m_MaxValue;

    internal ComputedIntegerModelField(Dictionary<Guid, Entity> entities, Guid id)
      : base(entities, id)
    {
    }

    internal override void SetParent(Entity parent)
    {
      base.SetParent(parent);
    }
    internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
    {
      // When the element gives no bounds, 0 and int.MaxValue are passed as the defaults.
      m_MinValue = ReadInt(this, entities, element, "MinValue", 0);
      m_MaxValue = ReadInt(this, entities, element, "MaxValue", int.MaxValue);
      base.ReadData(entities, element);
    }

    public int MinValue
    {
      get
      {
        return m_MinValue;
      }
      set
      {
        m_MinValue = value;
      }
    }
    public int MaxValue
    {
      get
      {
        return m_MaxValue;
      }
      set
      {
        m_MaxValue = value;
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
