/*
 * Models an entered text field with length limits, an optional DefaultValue expression and a
 * Mandatory flag. GetDefaultValueAngularExpression returns the default's client expression text or
 * the text "null". GetReferencedFields gathers the fields the default uses and then this field.
 * ReadData reads these values before ModelField reads the shared ones, and SetParent attaches the
 * default expression to this field.
 */
namespace Forms.Module.Common.Entities
{
  using System;
  using System.Collections.Generic;
  using System.Xml;
  using System.Xml.Schema;
  using Forms.Module.Contracts;

  public sealed class StringModelField : ModelField, IStringModelField
  {
    public override string GetDefaultValueAngularExpression()
    {
      if (DefaultValue != null)
      {
        // The default is returned unchanged; MinLength and MaxLength are not applied to it here.
        return DefaultValue.GetAngularExpression();
      }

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

    private int m_MinLength;
    private int m_MaxLength;
    private Expression m_DefaultValue;
    private bool m_Mandatory;

    internal StringModelField(Dictionary<Guid, Entity> entities, Guid id)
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
      // Fallbacks for absent data: lengths 0 and int.MaxValue, no default expression, not
      // mandatory.
      m_MinLength = ReadInt(this, entities, element, "MinLength", 0);
      m_MaxLength = ReadInt(this, entities, element, "MaxLength", int.MaxValue);
      m_DefaultValue = ReadEntity(this, entities, element, "DefaultValue", (Expression)null);
      m_Mandatory = ReadBool(this, entities, element, "Mandatory", false);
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
