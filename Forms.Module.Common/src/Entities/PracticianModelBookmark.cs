/*
 * Produces a practician bookmark from two expressions, IdValue and FullNameValue, which GetValue
 * evaluates in that order and converts to an int and a string. ReadData loads both expressions
 * before the base class reads the shared data, and SetParent attaches each one when present.
 * ConvertToContractBookmark returns the same PracticianBookmark description without values.
 */
namespace Forms.Module.Common.Entities
{
  using System;
  using System.Collections.Generic;
  using System.Text;
  using System.Xml;
  using Forms.Module.Common.Model;
  using Forms.Module.Contracts;

  public sealed class PracticianModelBookmark : ModelBookmark
  {
    internal override ModelBookmarkValue GetValue(EditionContext context, ModelEditorBase modelEditor, StringBuilder messages)
    {
      try
      {
        // A null result gives 0 for the id and an empty string for the name. Convert.ToInt32
        // rounds fractional values to the nearest even integer (12.5 becomes 12, 12.7 becomes 13)
        // and throws on non-numeric text or values outside the int range. A missing expression
        // also throws, and the catch below logs every such failure and returns null.
        return new PracticianModelBookmarkValue(new PracticianBookmark(Id, Label.French, LegalObligation), Convert.ToInt32(IdValue.Evaluate(context, modelEditor)), Convert.ToString(FullNameValue.Evaluate(context, modelEditor)));
      }
      catch (Exception ex)
      {
        modelEditor.ModuleAPI.LoggerService.Error(new Contracts.Services.Logger.LogOptions
        {
          Exception = ex,
          Message = "Erreur lors de la récupération du signet " + Label.French
        });
        return null;
      }
    }
    internal override IModelBookmark ConvertToContractBookmark()
    {
      return new PracticianBookmark(Id, Label.French, LegalObligation);
    }

    private Expression m_IdValue;
    private Expression m_FullNameValue;

    internal PracticianModelBookmark(Dictionary<Guid, Entity> entities, Guid id)
      : base(entities, id)
    {
    }

    internal override void SetParent(Entity parent)
    {
      base.SetParent(parent);
      // Either expression may be null when its XML element is absent, so each is attached on its
      // own.
      if (m_IdValue != null) m_IdValue.SetParent(this);
      if (m_FullNameValue != null) m_FullNameValue.SetParent(this);
    }
    internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
    {
      m_IdValue = ReadEntity(this, entities, element, "IdValue", (Expression)null);
      m_FullNameValue = ReadEntity(this, entities, element, "FullNameValue", (Expression)null);
      base.ReadData(entities, element);
    }

    public Expression IdValue
    {
      get
      {
        return m_IdValue;
      }
      set
      {
        m_IdValue = value;
      }
    }
    public Expression FullNameValue
    {
      get
      {
        return m_FullNameValue;
      }
      set
      {
        m_FullNameValue = value;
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

    public override void Accept(IModelBookmarkVisitor visitor)
    {
      visitor.Visit(this);
    }
    public override T Accept<T>(IModelBookmarkSwitch<T> s)
    {
      return s.Get(this);
    }
  }
}
