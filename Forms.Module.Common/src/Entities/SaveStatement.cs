/*
 * Generates one JavaScript line that saves the form. The line is ForceSave() when ForceSave is
 * set, and otherwise CallAction with a fixed action GUID. ReadData reads the flag from XML,
 * defaulting to false. The Accept overloads route visitors and switches to this type.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml;
using Forms;

namespace Forms.Module.Common.Entities {
  public sealed class SaveStatement : Statement {
    private bool m_ForceSave;

    public override void GetJavascript(EditionContext context, JavascriptBuilder builder) {
      if(this.ForceSave) {
        builder.AppendLine("ForceSave();");
      }
      else {
        // The GUID is a fixed literal rather than one derived from a FormAction value. Unlike
        // ExecuteFormActionStatement's CallAction, this call passes no second argument.
        builder.AppendLine("CallAction('ED540A62-5534-40A3-830A-2A61CF9C381C');");
      }
    }

    internal SaveStatement(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id) {
    }

    internal override void SetParent(Entity parent) {
      base.SetParent(parent);
    }

    internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element) {
      this.m_ForceSave = Entity.ReadBool(this, entities, element, "ForceSave", false);
      base.ReadData(entities, element);
    }

    public bool ForceSave {
      get {
        return this.m_ForceSave;
      }

      set {
        this.m_ForceSave = value;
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
