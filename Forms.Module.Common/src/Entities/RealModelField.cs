/*
 * Models an entered decimal field with bounds, a Precision, an optional DefaultValue expression
 * and a Mandatory flag. GetDefaultValueAngularExpression returns the default's client expression
 * text or the text "null". GetReferencedFields gathers the fields the default uses and then this
 * field. ReadData reads these values before ModelField reads the shared ones, and SetParent
 * attaches the default expression to this field.
 */
namespace Forms.Module.Common.Entities
{
  using System;
  using System.Collections.Generic;
  using System.Xml;
  using System.Xml.Schema;
  using Forms.Module.Contracts;

  public sealed class RealModelField : ModelField, IRealModelField
  {
    public override string GetDefaultValueAngularExpression()
    {
      if (DefaultValue != null)
      {
        // The default is passed through as is; the bounds and Precision are not applied to it
        // here.
        return DefaultValue.GetAngularExpression();
      }

      return "null";
    }

    internal override void GetReferencedFields(List<ModelField> fields)
    {
      if (DefaultValue != null) DefaultValue.GetReferencedFields(fields);
      // The Contains check stops a duplicate when the default expression already listed this
      // field.
      if (!fields.Contains(this))
      {
        fields.Add(this);
      }
    }

    private decimal m_MinValue;
    private decimal m_MaxValue;
    private int m_Precision;
    private Expression m_DefaultValue;
    private bool m_Mandatory;

    internal RealModelField(Dictionary<Guid, Entity> entities, Guid id)
      : base(entities, id)
    {
    }

    internal override void SetParent(Entity parent)
    {
      base.SetParent(parent);
      if (m_DefaultValue != null) m_DefaultValue.SetParent(this);
    }
    internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
    {
      // Fallbacks for absent data: bounds 0 and decimal.MaxValue, precision 2, no default
      // expression, not mandatory.
      m_MinValue = ReadDecimal(this, entities, element, "MinValue", 0M);
      m_MaxValue = ReadDecimal(this, entities, element, "MaxValue", decimal.MaxValue);
      m_Precision = ReadInt(this, entities, element, "Precision", 2);
      m_DefaultValue = ReadEntity(this, entities, element, "DefaultValue", (Expression)null);
      m_Mandatory = ReadBool(this, entities, element, "Mandatory", false);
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
    public Expression DefaultValue
    {
      get
      {
        return m_DefaultValue;
      }
      set
      {
        m_DefaultValue = value;
      }
    }
    public bool Mandatory
    {
      get
      {
        return m_Mandatory;
      }
      set
      {
        m_Mandatory = value;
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

    public override void Accept(IModelFieldVisitor visitor)
    {
      visitor.Visit(this);
    }
    public override T Accept<T>(IModelFieldSwitch<T> s)
    {
      return s.Get(this);
    }
  }
}
