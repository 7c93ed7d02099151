/*
 * Generates one JavaScript call that runs a form action, identified by the GUID that GetGuid
 * returns for a FormAction value and upper-cased in hyphenated form. When ForceAction is set the
 * call is ForceCallAction with only the GUID. Otherwise it is CallAction with the GUID and true as
 * a second argument. ReadData reads the enum and the flag from XML, and the Accept overloads route
 * visitors and switches to this type.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml;
using Forms;

namespace Forms.Module.Common.Entities {
  public sealed class ExecuteFormActionStatement : Statement {
    private FormAction m_Action;

    private bool m_ForceAction;

    public override void GetJavascript(EditionContext context, JavascriptBuilder builder) {
      if (this.ForceAction) {
        builder.Append("ForceCallAction('");
        builder.Append(this.Action.GetGuid().ToString().ToUpper());
        builder.AppendLine("');");
      }
      else {
        builder.Append("CallAction('");
        builder.Append(this.Action.GetGuid().ToString().ToUpper());
        builder.AppendLine("', true);");
      }
    }

    internal ExecuteFormActionStatement(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id) {
    }

    internal override void SetParent(Entity parent) {
      base.SetParent(parent);
    }

    internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element) {
      // A missing Action attribute falls back to FormAction.Imprimer, and ForceAction defaults to
      // false. An element with neither attribute therefore emits the plain CallAction form for
      // Imprimer.
      this.m_Action = Entity.ReadEnum<FormAction>(this, entities, element, "Action", FormAction.Imprimer);
      this.m_ForceAction = Entity.ReadBool(this, entities, element, "ForceAction", false);
      base.ReadData(entities, element);
    }

    public FormAction Action {
      get {
        return this.m_Action;
      }

      set {
        this.m_Action = value;
      }
    }

    public bool ForceAction {
      get {
        return this.m_ForceAction;
      }

      set {
        this.m_ForceAction = value;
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
