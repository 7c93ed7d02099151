/*
 * Produces a boolean bookmark whose value comes from evaluating the Value expression during
 * edition. ReadData loads Value from the XML element before the base class reads the shared
 * bookmark data, and SetParent attaches that expression to this bookmark after the base
 * re-parenting. GetValue pairs the converted result with the same contract BooleanBookmark that
 * ConvertToContractBookmark returns, built from Id, the French label and LegalObligation.
 */
namespace Forms.Module.Common.Entities
{
  using System;
  using System.Collections.Generic;
  using System.Text;
  using System.Xml;
  using Forms.Module.Common.Model;
  using Forms.Module.Contracts;

  public sealed class BooleanModelBookmark : ModelBookmark
  {
    internal override ModelBookmarkValue GetValue(EditionContext context, ModelEditorBase modelEditor, StringBuilder messages)
    {
      try
      {
        // Convert.ToBoolean maps a null result to false but throws on any other string than "True"
        // or "False" (case ignored). A null Value or Label also throws here, and every such
        // failure lands in the catch below.
        return new BooleanModelBookmarkValue(new BooleanBookmark(Id, Label.French, LegalObligation), Convert.ToBoolean(Value.Evaluate(context, modelEditor)));
      }
      catch (Exception ex)
      {
        modelEditor.ModuleAPI.LoggerService.Error(new Contracts.Services.Logger.LogOptions
        {
          Exception = ex,
          Message = "Erreur lors de la récupération du signet " + Label.French
        });
        // Callers get null instead of an exception; the failure is only logged, and nothing is
        // added to messages.
        return null;
      }
    }
    internal override IModelBookmark ConvertToContractBookmark()
    {
      return new BooleanBookmark(Id, Label.French, LegalObligation);
    }

    private Expression m_Value;

    internal BooleanModelBookmark(Dictionary<Guid, Entity> entities, Guid id)
      : base(entities, id)
    {
    }

    internal override void SetParent(Entity parent)
    {
      base.SetParent(parent);
      if (m_Value != null) m_Value.SetParent(this);
    }
    internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
    {
      m_Value = ReadEntity(this, entities, element, "Value", (Expression)null);
      base.ReadData(entities, element);
    }

    public Expression Value
    {
      get
      {
        return m_Value;
      }
      set
      {
        m_Value = value;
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
