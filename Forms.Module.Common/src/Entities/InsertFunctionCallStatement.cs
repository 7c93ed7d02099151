/*
 * Generates JavaScript that broadcasts an Angular event down the scope tree to call a function
 * inside an insert field. The statement also registers itself with the registration context. The
 * event name joins the insert field's filtered name and the function name with a dot. The first
 * argument is the evaluated item index for a multiple insert field, or null otherwise, followed by
 * the call's parameters in name order. ReadData reads the field, the index and the call from XML,
 * and the Accept overloads route visitors and switches to this type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;
using Forms;

namespace Forms.Module.Common.Entities {
  public sealed class InsertFunctionCallStatement : Statement {
    private InsertModelField m_InsertField;

    private Expression m_InsertIndex;

    private FunctionCall m_FunctionCall;

    /// <summary>
    /// Registration is unconditional, so the context receives every such statement together with
    /// its EventName.
    /// </summary>
    public override void RegisterContext(RegistrationContext registrationContext) {
      registrationContext.AddInsertFunctionCallStatement(this);
    }

    public override void GetJavascript(EditionContext context, JavascriptBuilder builder) {
      builder.Append("scope.$broadcast('");
      builder.Append(this.EventName);

      // Only a multiple insert field evaluates InsertIndex. For any other insert field the index
      // argument is the literal null, so InsertIndex may be left unset there.
      if (this.InsertField is MultipleInsertModelField) {
        builder.Append("', scope.$eval(\"");
        builder.Append(this.InsertIndex.GetAngularExpression());
        builder.Append("\")");
      } else {
        builder.Append("', null");
      }

      if (this.FunctionCall.Parameters.Length > 0) {
        // Parameters are sorted by filtered name, so the argument order is fixed whatever order
        // they were stored in. A parameter without an expression still fills its slot as
        // undefined, which keeps later arguments in place. For example, b bound to x and a with no
        // expression give , undefined, scope.$eval("x").
        FunctionCallParameter[] sortedParameters = (from p in this.FunctionCall.Parameters
          orderby p.FunctionParameter.FilteredName
          select p).ToArray();
        for (int i = 0; i < sortedParameters.Length; ++i) {
          FunctionCallParameter p = sortedParameters[i];
          builder.Append(", ");
          if (p.ExpressionParameter == null) { builder.Append("undefined"); continue; }
          builder.Append("scope.$eval(\"");
          builder.Append(p.ExpressionParameter.GetAngularExpression());
          builder.Append("\")");
        }
      }

      builder.AppendLine(");");
    }

    public string EventName {
      // For a field with filtered name items and a function named refresh, the event name is
      // items.refresh.
      get { return string.Format("{0}.{1}", this.InsertField.FilteredName, this.FunctionCall.Function.FunctionName); }
    }

    internal InsertFunctionCallStatement(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id) {
    }

    internal override void SetParent(Entity parent) {
      base.SetParent(parent);
      if (this.m_InsertIndex != null) this.m_InsertIndex.SetParent(this);
      if (this.m_FunctionCall != null) this.m_FunctionCall.SetParent(this);
    }

    internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element) {
      this.m_InsertField = Entity.ReadEntity<InsertModelField>(this, entities, element, "InsertField", default(InsertModelField));
      this.m_InsertIndex = Entity.ReadEntity<Expression>(this, entities, element, "InsertIndex", default(Expression));
      this.m_FunctionCall = Entity.ReadEntity<FunctionCall>(this, entities, element, "FunctionCall", default(FunctionCall));
      base.ReadData(entities, element);
    }

    public InsertModelField InsertField {
      get {
        return this.m_InsertField;
      }

      set {
        this.m_InsertField = value;
      }
    }

    public Expression InsertIndex {
      get {
        return this.m_InsertIndex;
      }

      set {
        this.m_InsertIndex = value;
      }
    }

    public FunctionCall FunctionCall {
      get {
        return this.m_FunctionCall;
      }

      set {
        this.m_FunctionCall = value;
      }
    }

    public override void Accept(IEntityVisitor visitor) {
      visitor.Visit(this);
    }

    public override T Accept<T>(IEntitySwitch<T> s) {
      return s.Get(this);
    }

    public override void Accept(IStatementVisitor visitor) {
      visitor.Visit(this);
    }

    public override T Accept<T>(IStatementSwitch<T> s) {
      return s.Get(this);
    }
  }
}
