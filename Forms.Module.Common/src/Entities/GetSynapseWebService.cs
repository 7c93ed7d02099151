/*
 * Generates JavaScript that sends a GET request to a URL evaluated from an Angular expression. The
 * request carries a bearer token from a second expression and FHIR JSON Accept and Content-Type
 * headers. The callback code built by the base class is then appended. ReadData reads both
 * expressions from XML and SetParent links them to this statement. Both must be set, since
 * GetJavascript uses them without null checks. The Accept overloads route visitors and switches to
 * this type.
 */
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography;
using System.Xml;
using Forms;

namespace Forms.Module.Common.Entities {
  public sealed class GetSynapseWebService : CallWebService {
    private Expression m_attributeUrl;

    private Expression m_token;

    public override void GetJavascript(EditionContext context, JavascriptBuilder builder) {
      // Saves scope.functionVariables and scope.functionParameters into locals before the
      // asynchronous request, following the same pattern as the other web service statements.
      builder.AppendLine("var variableTemp = scope.functionVariables;");
      builder.AppendLine("var parameterTemp = scope.functionParameters;");
      builder.Append("var url = scope.$eval(\"");
      builder.Append(this.attributeUrl.GetAngularExpression());
      builder.AppendLine("\");");
      builder.Append("var token = scope.$eval(\"");
      builder.Append(this.token.GetAngularExpression());
      builder.AppendLine("\");");
      builder.AppendLine("fetch(url, {");
      builder.Append("method: 'GET',");
      builder.AppendLine("withCredentials: true,");
      builder.AppendLine("credentials: 'include',");
      builder.AppendLine("headers:{");
      builder.IncreaseIndent();
      builder.AppendLine("\"Accept\": 'application/fhir+json' ,");
      // The header value is 'Bearer ' followed by the evaluated token, so a token expression
      // yielding abc sends Bearer abc.
      builder.AppendLine("\"Authorization\": 'Bearer ' + token,");
      builder.AppendLine("\"Content-Type\": 'application/fhir+json'");
      builder.DecreaseIndent();
      // The braces close the headers and the options objects and the parenthesis closes the fetch
      // call. ConstructCallBack appends its code directly after them.
      builder.AppendLine("}})");
      base.ConstructCallBack(builder, this.Callback, this.Variable);
    }

    internal GetSynapseWebService(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id) {
    }

    internal override void SetParent(Entity parent) {
      base.SetParent(parent);
      if (this.m_attributeUrl != null) this.m_attributeUrl.SetParent(this);
      if (this.m_token != null) this.m_token.SetParent(this);
    }

    internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element) {
      this.m_attributeUrl = Entity.ReadEntity<Expression>(this, entities, element, "attributeUrl", default(Expression));
      this.m_token = Entity.ReadEntity<Expression>(this, entities, element, "token", default(Expression));
      base.ReadData(entities, element);
      
    }

    public Expression attributeUrl {
      get {
        return this.m_attributeUrl;
      }

      set {
        this.m_attributeUrl = value;
      }
    }

    public Expression token {
      get {
        return this.m_token;
      }

      set {
        this.m_token = value;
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
