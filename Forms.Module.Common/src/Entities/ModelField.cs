/*
 * Base for every model field, holding the data read from XML that all field kinds share and
 * exposing it through the contract interfaces. Subclasses provide the default-value expression,
 * the collection of referenced fields and the visitor dispatch. Each subclass's ReadData reads its
 * own attributes first and then calls this ReadData, which reads the shared attributes before
 * Entity does. The contract views change data on the way out: the name is filtered, the label is
 * reduced to its French text, and the group name comes from an enclosing ModelFieldGroup.
 */
namespace Forms.Module.Common.Entities
{
  using System;
  using System.Collections.Generic;
  using System.Xml;
  using System.Xml.Schema;
  using Forms.Module.Contracts;

  public abstract class ModelField : Entity, IModelField, ISemanticModelField, IGroupedModelField
  {
    public abstract string GetDefaultValueAngularExpression();
    /// <summary>
    /// Implementations append referenced fields to the list the caller passes in and add this field
    /// only if the list does not already contain it, so one list can be shared across many fields.
    /// </summary>
    internal abstract void GetReferencedFields(List<ModelField> fields);

    public abstract void Accept(IModelFieldVisitor visitor);
    public abstract T Accept<T>(IModelFieldSwitch<T> s);

    private string m_Name;
    private TranslatedString m_Label;
    private string m_Description;
    /// <summary>
    /// This index and the next two are -1 when the XML leaves them out.
    /// </summary>
    private int m_QueryableIndex;
    private int m_RelevantIndex;
    private int m_BookmarkIndex;
    private PatientContextValueType m_PatientContextValueType;
    /// <summary>
    /// Read with true as its default, unlike the other flags here, which default to false.
    /// </summary>
    private bool m_Persistent;
    private string m_Annotation;
    private bool m_SemanticIndexed;

    public string FilteredName
    {
      // Recomputed from Name on every access, so it follows any later change to Name.
      get { return Utils.FilterName(Name); }
    }

    string IModelField.Name
    {
      get { return FilteredName; }
    }
    string IModelField.Label
    {
      // A field without a label gives null instead of throwing.
      get { return Label != null ? Label.French : null; }
    }

    string IGroupedModelField.GroupName
    {
      get
      {
        // Looks up an enclosing ModelFieldGroup through the parent chain; a field outside any
        // group has a null group name.
        ModelFieldGroup modelFieldGroup = GetAncestor<ModelFieldGroup>();
        if (modelFieldGroup != null)
        {
          return modelFieldGroup.Name;
        }
        return null;
      }
    }

    internal ModelField(Dictionary<Guid, Entity> entities, Guid id)
      : base(entities, id)
    {
    }

    internal override void SetParent(Entity parent)
    {
      base.SetParent(parent);
      // The label is the only child entity this base re-parents; subclasses attach their own
      // expressions after calling this.
      if (m_Label != null) m_Label.SetParent(this);
    }
    internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
    {
      // Name, Description and Annotation fall back to an empty string, and PatientContextValueType
      // falls back to Null.
      m_Name = ReadString(this, entities, element, "Name", string.Empty);
      m_Label = ReadEntity(this, entities, element, "Label", (TranslatedString)null);
      m_Description = ReadString(this, entities, element, "Description", string.Empty);
      m_QueryableIndex = ReadInt(this, entities, element, "QueryableIndex", -1);
      m_RelevantIndex = ReadInt(this, entities, element, "RelevantIndex", -1);
      m_BookmarkIndex = ReadInt(this, entities, element, "BookmarkIndex", -1);
      m_PatientContextValueType = ReadEnum<PatientContextValueType>(this, entities, element, "PatientContextValueType", PatientContextValueType.Null);
      m_Persistent = ReadBool(this, entities, element, "Persistent", true);
      m_Annotation = ReadString(this, entities, element, "Annotation", string.Empty);
      m_SemanticIndexed = ReadBool(this, entities, element, "SemanticIndexed", false);
      base.ReadData(entities, element);
    }

    public string Name
    {
      get
      {
        return m_Name;
      }
      set
      {
        m_Name = value;
      }
    }
    public TranslatedString Label
    {
      get
      {
        return m_Label;
      }
      set
      {
        m_Label = value;
      }
    }
    public string Description
    {
      get
      {
        return m_Description;
      }
      set
      {
        m_Description = value;
      }
    }
    public int QueryableIndex
    {
      get
      {
        return m_QueryableIndex;
      }
      set
      {
        m_QueryableIndex = value;
      }
    }
    public int RelevantIndex
    {
      get
      {
        return m_RelevantIndex;
      }
      set
      {
        m_RelevantIndex = value;
      }
    }
    public int BookmarkIndex
    {
      get
      {
        return m_BookmarkIndex;
      }
      set
      {
        m_BookmarkIndex = value;
      }
    }
    public PatientContextValueType PatientContextValueType
    {
      get
      {
        return m_PatientContextValueType;
      }
      set
      {
        m_PatientContextValueType = value;
      }
    }
    public bool Persistent
    {
      get
      {
        return m_Persistent;
      }
      set
      {
        m_Persistent = value;
      }
    }
    public string Annotation
    {
      get
      {
        return m_Annotation;
      }
      set
      {
        m_Annotation = value;
      }
    }
    public bool SemanticIndexed
    {
      get
      {
        return m_SemanticIndexed;
      }
      set
      {
        m_SemanticIndexed = value;
      }
    }
  }
}
