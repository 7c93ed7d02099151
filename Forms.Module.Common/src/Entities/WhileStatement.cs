/*
 * Generates a JavaScript while loop whose condition is an Angular expression evaluated before each
 * pass. The loop body is made of the nested statements' own JavaScript. RegisterContext and
 * GetJavascript both walk the nested statement list in order, so registration and code generation
 * reach every statement inside the loop. ReadData reads the condition and the list from XML, and
 * the Accept overloads route visitors and switches to this type.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml;
using Forms;

namespace Forms.Module.Common.Entities {
  public sealed class WhileStatement : Statement {
    private Expression m_Condition;

    private StatementList m_Statements;

    public override void RegisterContext(RegistrationContext registrationContext) {
      // Nested statements register themselves, so an AddInsertStatement inside the loop still
      // registers its editor view. Statements must be set, because it is used here without a null
      // check.
      foreach(Statement statement in this.Statements.Statements) {
        statement.RegisterContext(registrationContext);
      }
    }

    public override void GetJavascript(EditionContext context, JavascriptBuilder builder) {
      // The condition goes through scope.$eval before every iteration. The body's statements must
      // change what it reads, or the loop will not end.
      builder.Append("while(scope.$eval(\"");
      builder.Append(this.Condition.GetAngularExpression());
      builder.AppendLine("\")) {");

      builder.IncreaseIndent();
      foreach (var statement in this.Statements.Statements) {
        statement.GetJavascript(context, builder);
      }
      builder.DecreaseIndent();
      builder.AppendLine("}");
    }

    internal WhileStatement(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id) {
    }

    internal override void SetParent(Entity parent) {
      base.SetParent(parent);
      if (this.m_Condition != null) this.m_Condition.SetParent(this);
      if (this.m_Statements != null) this.m_Statements.SetParent(this);
    }

    internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element) {
      this.m_Condition = Entity.ReadEntity<Expression>(this, entities, element, "Condition", default(Expression));
      this.m_Statements = Entity.ReadEntity<StatementList>(this, entities, element, "Statements", default(StatementList));
      base.ReadData(entities, element);
    }

    public Expression Condition {
      get {
        return this.m_Condition;
      }

      set {
        this.m_Condition = value;
      }
    }

    public StatementList Statements {
      get {
        return this.m_Statements;
      }

      set {
        this.m_Statements = value;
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
