/*
 * Generates JavaScript that assigns an evaluated Angular expression to one model field. The
 * assignment is wrapped in scope.$apply when no digest is running and emitted bare when one is.
 * GetAssignationStatement builds the assignment itself, picking item or value as the target and
 * rounding for integer fields. It is emitted twice, once for each branch. ReadData reads the
 * field, the value and a field expression from XML, and the Accept overloads route visitors and
 * switches to this type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;
using Forms;

namespace Forms.Module.Common.Entities {
  public sealed class SetModelFieldValueStatement : Statement {
    private Expression m_FieldExpression;

    private ModelField m_Field;

    private Expression m_Value;

    public override void GetJavascript(EditionContext context, JavascriptBuilder builder) {
      // Angular sets $$phase while a digest is running, and calling $apply then throws. The
      // assignment therefore runs directly in that case, and goes through $apply otherwise so
      // watchers see the change.
      builder.AppendLine("if (!scope.$$phase) {");
      builder.IncreaseIndent();
      builder.AppendLine("scope.$apply(function() { ");
      builder.IncreaseIndent();
      this.GetAssignationStatement(builder);
      builder.DecreaseIndent();
      builder.AppendLine("});");
      builder.DecreaseIndent();
      builder.AppendLine("} else {");
      builder.IncreaseIndent();
      this.GetAssignationStatement(builder);
      builder.DecreaseIndent();
      builder.AppendLine("};");
    }


    private void GetAssignationStatement(
      JavascriptBuilder builder) {
      builder.Append("scope.");
      builder.Append("data.model.");
      builder.Append(this.Field.FilteredName);
      // A single insert field holds its object under item, and every other field holds its data
      // under value.
      if (this.Field is SingleInsertModelField) {
          builder.Append(".item");
      }
      else {
          builder.Append(".value");
      }

      // Integer fields pass the evaluated result through scope.fm_ex_round with a second argument
      // of 0 before storing it.
      if (this.Field is IntegerModelField) {
        builder.Append(" = scope.fm_ex_round(scope.$eval(\"");
        builder.Append(this.Value.GetAngularExpression());
        builder.Append("\"),0)");

        builder.AppendLine(";");
      } else {
        builder.Append(" = scope.$eval(\"");
        builder.Append(this.Value.GetAngularExpression());
        // For a nomenclature field the .$id suffix goes inside the quoted expression, so an
        // expression x becomes x.$id. A NullExpression gets no suffix, so the field receives the
        // evaluated null itself.
        if (this.Field is NomenclatureModelField && !(this.Value is NullExpression)) builder.Append(".$id");
        builder.Append("\")");
        builder.AppendLine(";");
      }
    }


    internal SetModelFieldValueStatement(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id) {
    }

    internal override void SetParent(Entity parent) {
      base.SetParent(parent);
      if (this.m_FieldExpression != null) this.m_FieldExpression.SetParent(this);
      if (this.m_Value != null) this.m_Value.SetParent(this);
    }

    internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element) {
      this.m_FieldExpression = Entity.ReadEntity<Expression>(this, entities, element, "FieldExpression", default(Expression));
      this.m_Field = Entity.ReadEntity<ModelField>(this, entities, element, "Field", default(ModelField));
      this.m_Value = Entity.ReadEntity<Expression>(this, entities, element, "Value", default(Expression));
      base.ReadData(entities, element);
    }

    public Expression FieldExpression {
      get {
        return this.m_FieldExpression;
      }

      set {
        this.m_FieldExpression = value;
      }
    }

    public ModelField Field {
      get {
        return this.m_Field;
      }

      set {
        this.m_Field = value;
      }
    }

    public Expression Value {
      get {
        return this.m_Value;
      }

      set {
        this.m_Value = value;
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
