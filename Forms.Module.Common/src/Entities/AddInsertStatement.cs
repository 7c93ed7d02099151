/*
 * Generates the client-side JavaScript that adds a new item to an insert model field, and records
 * the editor view that this code needs. ReadData fills the fields from an XML element. SetParent
 * links the owned child entities back to this statement, and RegisterContext adds the editor view
 * to the registration context. GetJavascript first emits a data object built from the field
 * values. It then sets a single insert item, or opens an editor and adds the edited item to a
 * list, or adds the item straight to a list. The Accept overloads route visitors and switches to
 * this type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;
using Forms;

namespace Forms.Module.Common.Entities {
  public sealed class AddInsertStatement : Statement {
    private InsertModelField m_InsertField;

    private Insert m_InsertType;

    private InsertFieldValue[] m_FieldValues;

    private View m_Editor;

    private TranslatedString m_Title;

    private bool m_Append;

    private FunctionCall m_Callback;

    /// <summary>
    /// A statement without an editor registers nothing. The view registered here is the same Editor
    /// that GetJavascript names in its forms.Edit_ call.
    /// </summary>
    public override void RegisterContext(RegistrationContext registrationContext) {
      if(this.Editor != null) {
        registrationContext.AddEditView(this.Editor);
      }
    }

    public override void GetJavascript(EditionContext context, JavascriptBuilder builder) {
      builder.AppendLine("var data = {");
      builder.IncreaseIndent();
      // Each field value with a non-null Value becomes one property keyed by the field's filtered
      // name and holding its evaluated Angular expression. Values without an expression are left
      // out. Every emitted entry ends with a comma, including the last. For example, two values
      // give "a": scope.$eval("x"), then "b": scope.$eval("y"),.
      for (int i = 0; i < this.FieldValues.Length; ++i) {
        var fieldValue = this.FieldValues[i];
        if (fieldValue.Value != null) {
          builder.Append(string.Format("\"{0}\": scope.$eval(\"{1}\")", fieldValue.Field.FilteredName, fieldValue.Value.GetAngularExpression()));
          // Nomenclature fields store the $id of the evaluated entry rather than the whole
          // evaluated object.
          if (fieldValue.Field is NomenclatureModelField) builder.Append(".$id");
          builder.AppendLine(",");
        }
      }
      builder.DecreaseIndent();
      builder.AppendLine("};");

      // A single insert field gets the created object directly as its item. The Create_ function
      // name is built from the inserted model's Lid, so a model with Lid 5 calls forms.Create_5.
      if (this.InsertField is SingleInsertModelField) {
        builder.Append("scope.data.model.");
        builder.Append(this.InsertField.FilteredName);
        builder.Append(".item = forms.Create_");
        builder.Append(this.InsertType.Model.Lid.ToString());
        builder.AppendLine("(scope, data);");
      }

      else if (this.InsertField is MultipleInsertModelField) {
        // Ajouter l'objet dans la liste
        if (this.Editor != null) {
          // With an editor, the created object goes to Edit_ together with the French title, or an
          // empty string when there is no title. The emitted function receives the edited object
          // d.
          builder.Append("data = forms.Create_");
          builder.Append(this.InsertType.Model.Lid.ToString());
          builder.AppendLine("(scope, data);");
          builder.Append("forms.Edit_");
          builder.Append(this.Editor.Lid.ToString());
          builder.Append("(data, \"");
          builder.Append(this.Title != null ? this.Title.French : "");
          builder.AppendLine("\", function(d) {");
          builder.IncreaseIndent();
          // The item is added inside scope.$apply so Angular picks up the list change. Append
          // picks push, which adds at the end of the list, or unshift, which adds at the start.
          builder.AppendLine(string.Format("scope.$apply(function() {{ scope.data.model.{0}.items.{1}(d); }});", this.InsertField.FilteredName, this.Append ? "push" : "unshift"));
          if(this.Callback != null) {
            // The optional callback is called inside the same edit function, after the item has
            // been added.
            builder.AppendLine("scope." + Callback.GetJavascriptFunctionDeclaration() + ";");
          }
          builder.DecreaseIndent();
          builder.AppendLine("});");
        }
        else {
          // Without an editor, Add_ receives the scope, the list's items array, the data object
          // and a literal true or false taken from Append.
          builder.Append("forms.Add_");
          builder.Append(this.InsertType.Model.Lid.ToString());
          builder.Append("(scope, ");
          builder.Append(string.Format("scope.data.model.{0}.items", this.InsertField.FilteredName));
          builder.AppendLine(", data, ");
          builder.Append(this.Append ? "true" : "false");
          builder.AppendLine(");");
        }
      }
    }

    internal AddInsertStatement(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id) {
    }

    internal override void SetParent(Entity parent) {
      base.SetParent(parent);
      // FieldValues is read with an empty-array default, so this loop needs no null check, unlike
      // Title and Callback.
      foreach (InsertFieldValue t in this.m_FieldValues) t.SetParent(this);
      if (this.m_Title != null) this.m_Title.SetParent(this);
      if (this.m_Callback != null) this.m_Callback.SetParent(this);
    }

    internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element) {
      this.m_InsertField = Entity.ReadEntity<InsertModelField>(this, entities, element, "InsertField", default(InsertModelField));
      this.m_InsertType = Entity.ReadEntity<Insert>(this, entities, element, "InsertType", default(Insert));
      this.m_FieldValues = Entity.ReadEntities<InsertFieldValue>(this, entities, element, "FieldValues", new InsertFieldValue[] {});
      this.m_Editor = Entity.ReadEntity<View>(this, entities, element, "Editor", default(View));
      this.m_Title = Entity.ReadEntity<TranslatedString>(this, entities, element, "Title", default(TranslatedString));
      // Append defaults to true, so a statement without that attribute adds the new item at the
      // end of the list.
      this.m_Append = Entity.ReadBool(this, entities, element, "Append", true);
      this.m_Callback = Entity.ReadEntity<FunctionCall>(this, entities, element, "Callback", default(FunctionCall));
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

    public Insert InsertType {
      get {
        return this.m_InsertType;
      }

      set {
        this.m_InsertType = value;
      }
    }

    public InsertFieldValue[] FieldValues {
      get {
        return this.m_FieldValues;
      }

      set {
        this.m_FieldValues = value;
      }
    }

    public View Editor {
      get {
        return this.m_Editor;
      }

      set {
        this.m_Editor = value;
      }
    }

    public TranslatedString Title {
      get {
        return this.m_Title;
      }

      set {
        this.m_Title = value;
      }
    }

    public bool Append {
      get {
        return this.m_Append;
      }

      set {
        this.m_Append = value;
      }
    }

    public FunctionCall Callback {
      get {
        return this.m_Callback;
      }

      set {
        this.m_Callback = value;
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
