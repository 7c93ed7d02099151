/*
 * Produces a bookmark filled from one or more inserted models. GetValue evaluates Value to get one
 * model editor or a sequence of them, asks each editor for its bookmark values, and bundles the
 * collections with a contract MultipleInsertBookmark. InsertModels works out which models can be
 * inserted by inspecting the form of the Value expression itself, not its result.
 * ConvertToContractBookmark gives the same contract description without values. Errors during
 * evaluation are logged and produce null.
 */
namespace Forms.Module.Common.Entities
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Text;
  using System.Xml;
  using Forms.Module.Common.Model;
  using Forms.Module.Contracts;

  public sealed class MultipleInsertModelBookmark : ModelBookmark
  {
    internal override ModelBookmarkValue GetValue(EditionContext context, ModelEditorBase modelEditor, StringBuilder messages)
    {
      try
      {
        var collections = new List<ModelBookmarkValueCollection>();
        var models = new List<ModelEditorBase>();
        var value = Value.Evaluate(context, modelEditor);
        // A sequence result is copied whole; anything else is cast to a single editor. A result of
        // another type throws InvalidCastException, and a null result throws once
        // GetBookmarkValues is called on it; both are caught below.
        if (value is IEnumerable<ModelEditorBase>)
        {
          models.AddRange((IEnumerable<ModelEditorBase>)value);
        }
        else
        {
          models.Add((ModelEditorBase)value);
        }

        foreach(var model in models)
        {
          // One collection per editor, kept in evaluation order, with the same messages builder
          // shared by all of them.
          collections.Add(model.GetBookmarkValues(context, messages));
        }

        return new MultipleInsertModelBookmarkValue(
            new MultipleInsertBookmark(Id, Label.French, InsertModels, LegalObligation),
            collections.ToArray());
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

    /// <summary>
    /// Recomputed on every access. Three expression forms are recognised: a direct field
    /// expression; a dot expression whose right operand is a field identifier; and a conditional
    /// whose Then and Else are both field expressions, with each branch kept only if it is an
    /// InsertModelField. Any other form, a null Value included, gives an empty array.
    /// </summary>
    private IEnumerable<Contracts.ModelBookmark> InsertModels
    {
      get
      {
        var insertModelsFields = new List<InsertModelField>();
        if (Value is ModelFieldExpression)
        {
          var insertModelField = ((ModelFieldExpression)Value).Field as InsertModelField;
          if (insertModelField != null)
          {
            insertModelsFields.Add(insertModelField);
          }
        }
        else if (Value is DotExpression && ((DotExpression)Value).RightOperand is FieldIdentifier)
        {
          var insertModelField = ((FieldIdentifier)((DotExpression)Value).RightOperand).Field as InsertModelField;
          if (insertModelField != null)
          {
            insertModelsFields.Add(insertModelField);
          }
        }
        else if (Value is ConditionalExpression)
        {
          var conditional = (ConditionalExpression)Value;
          if (conditional.Then is ModelFieldExpression && conditional.Else is ModelFieldExpression)
          {
            var insertModelField = ((ModelFieldExpression)((ConditionalExpression)Value).Then).Field as InsertModelField;
            if (insertModelField != null) insertModelsFields.Add(insertModelField);

            insertModelField = ((ModelFieldExpression)((ConditionalExpression)Value).Else).Field as InsertModelField;
            if (insertModelField != null) insertModelsFields.Add(insertModelField);
          }
        }

        if (insertModelsFields.Count > 0)
        {
        // References without an Insert are skipped and repeated Insert entries are merged. For
        // example, if Then references insert X, and Else references X and Y, the result is two
        // bookmarks, one for X and one for Y, each carrying the model's Id and Name.
        return insertModelsFields
            .SelectMany(f => f.References)
            .Where(r => r.Insert != null)
            .Select(r => r.Insert)
            .Distinct()
            .Select(i => new Contracts.ModelBookmark(i.Model.Id, i.Model.Name))
            .ToArray();
        }
        else return new Contracts.ModelBookmark[0];
      }
    }

    internal override IModelBookmark ConvertToContractBookmark()
    {
      return new MultipleInsertBookmark(Id, Label.French, InsertModels, LegalObligation);
    }

    private Expression m_Value;

    internal MultipleInsertModelBookmark(Dictionary<Guid, Entity> entities, Guid id)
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
      // Value stays null when the element has none; GetValue then fails inside the try, and
      // InsertModels returns an empty array.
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
