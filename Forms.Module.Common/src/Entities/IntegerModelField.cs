/*
 * Models an entered integer field with bounds, an optional DefaultValue expression and a Mandatory
 * flag; IsUsedAsPracticianId is false here. GetDefaultValueAngularExpression turns the default
 * into client expression text, and GetReferencedFields gathers the default's fields and then this
 * field. ReadData reads this field's own data before ModelField, and SetParent attaches the
 * default expression.
 */
namespace Forms.Module.Common.Entities
{
  using System;
  using System.Collections.Generic;
  using System.Xml;
  using Forms.Module.Contracts;

  public sealed class IntegerModelField : ModelField, IIntegerModelField
  {
    public bool IsUsedAsPracticianId
    {
      get
      {
        return false;
      }
    }

    public override string GetDefaultValueAngularExpression()
    {
      if (DefaultValue != null)
      {
        // The default expression is returned as is; MinValue and MaxValue are not applied to it
        // here.
        return DefaultValue.GetAngularExpression();
      }

      // Text for the JavaScript null literal when there is no default.
      return "null";
    }

    internal override void GetReferencedFields(List<ModelField> fields)
    {
      if (DefaultValue != null) DefaultValue.GetReferencedFields(fields);
      // Contains keeps this field from appearing twice in the shared list.
      if (!fields.Contains(this))
      {
        fields.Add(this);
      }
    }

    private int m_MinValue;
    private int m_MaxValue;
    private Expression m_DefaultValue;
    private bool m_Mandatory;

    internal IntegerModelField(Dictionary<Guid, Entity> entities, Guid id)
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
      // Fallbacks for absent data: bounds 0 and int.MaxValue, no default expression, not
      // mandatory.
      m_MinValue = ReadInt(this, entities, element, "MinValue", 0);
      m_MaxValue = ReadInt(this, entities, element, "MaxValue", int.MaxValue);
      m_DefaultValue = ReadEntity(this, entities, element, "DefaultValue", (Expression)null);
      m_Mandatory = ReadBool(this, entities, element, "Mandatory", false);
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
