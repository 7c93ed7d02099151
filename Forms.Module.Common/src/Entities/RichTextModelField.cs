/*
 * Models an entered rich-text field that carries only an optional DefaultValue expression and a
 * Mandatory flag on top of the shared field data, with no length limits.
 * GetDefaultValueAngularExpression returns the default's client expression text or the text
 * "null". GetReferencedFields gathers the default's fields and then this field. ReadData reads
 * both values before ModelField.
 */
namespace Forms.Module.Common.Entities
{
  using System;
  using System.Collections.Generic;
  using System.Xml;
  using Forms.Module.Contracts;

  public sealed class RichTextModelField : ModelField, IRichTextModelField
  {
    public override string GetDefaultValueAngularExpression()
    {
      if (DefaultValue != null)
      {
        return DefaultValue.GetAngularExpression();
      }

      return "null";
    }

    internal override void GetReferencedFields(List<ModelField> fields)
    {
      if (DefaultValue != null) DefaultValue.GetReferencedFields(fields);
      // Adds this field only if the list does not already hold it.
      if (!fields.Contains(this))
      {
        fields.Add(this);
      }
    }

    private Expression m_DefaultValue;
    private bool m_Mandatory;

    internal RichTextModelField(Dictionary<Guid, Entity> entities, Guid id)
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
      // With no DefaultValue element the default stays null and the field is not mandatory.
      m_DefaultValue = ReadEntity(this, entities, element, "DefaultValue", (Expression)null);
      m_Mandatory = ReadBool(this, entities, element, "Mandatory", false);
      base.ReadData(entities, element);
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
