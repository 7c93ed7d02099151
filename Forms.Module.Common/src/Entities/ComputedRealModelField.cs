/*
 * Models a decimal field computed by the inherited Formula, so it reports Mandatory as false.
 * GetAngularExpression wraps the formula's client expression in an fm_validate_real call that
 * carries the bounds and Precision. GetReferencedFields gathers the formula's fields and then this
 * field. ReadData reads the bounds and precision before ComputedModelField reads the formula.
 */
namespace Forms.Module.Common.Entities
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Text;
  using System.Xml;
  using Forms.Module.Contracts;

  public sealed class ComputedRealModelField : ComputedModelField, IRealModelField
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
        var b = new StringBuilder();
        b.Append("fm_validate_real(");
        Formula.GetAngularExpression(b);
        // With MinValue 0, MaxValue 99.5 and Precision 2 the result is
        // "fm_validate_real(<formula>, 0, 99.5, 2)". The invariant culture forces a dot separator;
        // a French culture would print "99,5", which splits into an extra argument.
        b.AppendFormat(CultureInfo.InvariantCulture, ", {0}, {1}, {2})", MinValue, MaxValue, Precision);
        return b.ToString();
      }

      // Text for the JavaScript null literal when there is no formula.
      return "null";
    }

    internal override void GetReferencedFields(List<ModelField> fields)
    {
      if (Formula != null) Formula.GetReferencedFields(fields);
      // The Contains check avoids a duplicate entry when the formula already listed this field.
      if (!fields.Contains(this))
      {
        fields.Add(this);
      }
    }

    private decimal m_MinValue;
    private decimal m_MaxValue;
    private int m_Precision;

    internal ComputedRealModelField(Dictionary<Guid, Entity> entities, Guid id)
      : base(entities, id)
    {
    }

    internal override void SetParent(Entity parent)
    {
      base.SetParent(parent);
    }
    internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
    {
      // Defaults when absent are 0, decimal.MaxValue (which prints as
      // 79228162514264337593543950335 in the expression) and precision 2.
      m_MinValue = ReadDecimal(this, entities, element, "MinValue", 0M);
      m_MaxValue = ReadDecimal(this, entities, element, "MaxValue", decimal.MaxValue);
      m_Precision = ReadInt(this, entities, element, "Precision", 2);
      base.ReadData(entities, element);
    }

    public decimal MinValue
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
    public decimal MaxValue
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
    public int Precision
    {
      get
      {
        return m_Precision;
      }
      set
      {
        m_Precision = value;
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
