/*
 * Generates JavaScript that sends one request per item of a multiple insert list, waits for all of
 * them, then stores the results in a function variable and calls a callback function. Each item
 * supplies its own table path, optional id, HTTP method, body and bearer token through the model
 * fields read in ReadData. The base URL comes from an expression. The same callback is called on
 * success and on failure, with parameters sorted by name. In both cases the saved function
 * variables and parameters are restored first. The Accept overloads route visitors and switches to
 * this type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Xml;
using Forms;

namespace Forms.Module.Common.Entities {
  public sealed class CallSynapseWebService : CallWebService {
    private ValueSource m_MultipleInsertValue;

    private Expression m_SynapseServiceLien;

    private ModelField m_ValueFieldToken;

    private ModelField m_ValueFieldString;

    private ModelField m_ValueFieldTable;
    
    private ModelField m_ValueFieldType;
    
    private ModelField m_ValueFieldID;
    
    public override void GetJavascript(EditionContext context, JavascriptBuilder builder) {
      // MultipleInsertValue is cast to ModelValueSource, so it must be a model value source whose
      // field is the list. Any other ValueSource type throws an InvalidCastException here.
      string multipleFieldName = ((ModelValueSource)this.MultipleInsertValue).Field.FilteredName;

      // Callback must be set. Its parameters are sorted by filtered parameter name, so
      // ConstructFonctionParameter emits them in a fixed order in both handlers.
      FunctionCallParameter[] parameters = (from p in this.Callback.Parameters
        orderby p.FunctionParameter.FilteredName
        select p).ToArray(); 



      builder.AppendLine("var variableTemp = scope.functionVariables;");
      builder.AppendLine("var parameterTemp = scope.functionParameters;");
      builder.Append("var urlBase = scope.$eval(\"");
      builder.Append(this.SynapseServiceLien.GetAngularExpression());
      builder.AppendLine("\");");
      // url is the evaluated base followed by a slash, so a base of base gives base/.
      builder.AppendLine("var url = urlBase + '/'");
      builder.AppendLine("Promise.all(");
      builder.IncreaseIndent();
      builder.AppendLine("scope.data.model."+multipleFieldName+".items.map(element => {");
      builder.IncreaseIndent();
      // Each request URL is url, then the item's table value, then a slash and the id when the
      // item's id value is not null. For example, table Patient with id 7 gives url + 'Patient/7',
      // and a null id gives url + 'Patient'.
      builder.AppendLine("return fetch(url + element.model."+ValueFieldTable.FilteredName+".value + (element.model."+ValueFieldID.FilteredName+".value != null ? '/' + element.model."+ValueFieldID.FilteredName+".value : ''), {");
      builder.IncreaseIndent();
      builder.AppendLine(string.Format("method: element.model.{0}.value,", ValueFieldType.FilteredName));
      builder.AppendLine(string.Format("body: element.model.{0}.value,", ValueFieldString.FilteredName));
      builder.AppendLine("withCredentials: true,");
      builder.AppendLine("credentials: 'include',");
      builder.AppendLine("headers:{");
      builder.IncreaseIndent();
      builder.AppendLine("\"Accept\": 'application/fhir+json',");
      // The bearer token is read per item, so items in one list may carry different tokens.
      builder.AppendLine("\"Authorization\": 'Bearer ' + "+string.Format("element.model.{0}.value",ValueFieldToken.FilteredName)+",");
      builder.AppendLine("\"Content-Type\": 'application/fhir+json'");
      builder.DecreaseIndent();
      builder.AppendLine("}");
      builder.DecreaseIndent();
      builder.AppendLine("})");
      // Each item's promise parses the response as JSON and turns any error into its resolved
      // value. Promise.all therefore resolves with one entry per item, either parsed JSON or the
      // error, even when some requests fail.
      builder.AppendLine(".then(response => response.json())");
      builder.AppendLine(".catch(err => err)");
      builder.DecreaseIndent();
      builder.AppendLine("})");
      builder.DecreaseIndent();
      builder.AppendLine(")");

      builder.AppendLine(".then(function(data) { ");
      builder.IncreaseIndent();
      // The saved variables and parameters are written back into scope before the result is
      // stored. The result then lands in the same objects that were current when the requests
      // started.
      builder.AppendLine("scope.functionVariables = variableTemp;");
      builder.AppendLine("scope.functionParameters = parameterTemp;");
      // The whole result array is stored in the statement's Variable as a JSON string.
      builder.Append("scope.functionVariables.");
      builder.Append(this.Variable.FilteredName);
      builder.AppendLine(" = JSON.stringify(data);");
      builder.Append("scope.");
      builder.Append(this.Callback.Function.FunctionName);
      builder.Append("(");
      ConstructFonctionParameter(builder, parameters);
      builder.AppendLine(")");
      builder.AppendLine("})");
      builder.DecreaseIndent();
      // The catch branch stores err.toString() in the same variable and calls the same callback
      // with the same parameters. The callback can tell the two outcomes apart only by the
      // variable's content.
      builder.AppendLine(".catch (function(err) { ");
      builder.IncreaseIndent();
      builder.AppendLine("scope.functionVariables = variableTemp;");
      builder.AppendLine("scope.functionParameters = parameterTemp;");
      builder.Append("scope.functionVariables.");
      builder.Append(this.Variable.FilteredName);
      builder.AppendLine(" = err.toString();");
      builder.Append("scope.");
      builder.Append(this.Callback.Function.FunctionName);
      builder.Append("(");
      ConstructFonctionParameter(builder, parameters);
      builder.AppendLine(")");
      builder.AppendLine("})");
      builder.DecreaseIndent();
    }

    internal CallSynapseWebService(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id) {
    }

    internal override void SetParent(Entity parent) {
      base.SetParent(parent);
      if (this.m_MultipleInsertValue != null) this.m_MultipleInsertValue.SetParent(this);
      if (this.m_SynapseServiceLien != null) this.m_SynapseServiceLien.SetParent(this);

    }

    /// <summary>
    /// The expression and all five model fields must be set, because GetJavascript reads their
    /// Angular expression or FilteredName without null checks.
    /// </summary>
    internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element) {
      this.m_MultipleInsertValue = Entity.ReadEntity<ValueSource>(this, entities, element, "MultipleInsertValue", default(ValueSource));
      this.m_SynapseServiceLien = Entity.ReadEntity<Expression>(this, entities, element, "SynapseServiceLien", default(Expression));
      this.m_ValueFieldToken = Entity.ReadEntity<ModelField>(this, entities, element, "ValueFieldToken", default(ModelField));
      this.m_ValueFieldString = Entity.ReadEntity<ModelField>(this, entities, element, "ValueFieldString", default(ModelField));
      this.m_ValueFieldTable = Entity.ReadEntity<ModelField>(this, entities, element, "ValueFieldTable", default(ModelField));
      this.m_ValueFieldType = Entity.ReadEntity<ModelField>(this, entities, element, "ValueFieldType", default(ModelField));
      this.m_ValueFieldID = Entity.ReadEntity<ModelField>(this, entities, element, "ValueFieldID", default(ModelField));

      base.ReadData(entities, element);
      
    }

    public ValueSource MultipleInsertValue {
      get {
        return this.m_MultipleInsertValue;
      }

      set {
        this.m_MultipleInsertValue = value;
      }
    }

    public Expression SynapseServiceLien {
      get {
        return this.m_SynapseServiceLien;
      }

      set {
        this.m_SynapseServiceLien = value;
      }
    }

    public ModelField ValueFieldToken {
      get {
        return this.m_ValueFieldToken;
      }

      set {
        this.m_ValueFieldToken = value;
      }
    }

    public ModelField ValueFieldString {
      get {
        return this.m_ValueFieldString;
      }

      set {
        this.m_ValueFieldString = value;
      }
    }

    public ModelField ValueFieldTable {
      get {
        return this.m_ValueFieldTable;
      }

      set {
        this.m_ValueFieldTable = value;
      }
    }
    
    public ModelField ValueFieldType {
      get {
        return this.m_ValueFieldType;
      }

      set {
        this.m_ValueFieldType = value;
      }
    }
    
    public ModelField ValueFieldID {
      get {
        return this.m_ValueFieldID;
      }

      set {
        this.m_ValueFieldID = value;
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
