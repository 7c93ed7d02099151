/*
 * Generates JavaScript that POSTs a JSON body to a URL computed from an Angular expression, with a
 * key header taken from another expression. The outcome then goes to the callback code built by
 * the base class. ReadData reads the four expressions from XML and SetParent links them to this
 * statement. GetJavascript emits code that evaluates them in scope when the request is made. The
 * Accept overloads route visitors and switches to this type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;
using Forms;

namespace Forms.Module.Common.Entities {
  public sealed class CallFrancePCIWebService : CallWebService {
    private Expression m_attributeUrl;

    private Expression m_token;
    
    private Expression m_site;
    
    private Expression m_XmlSendValue;
    



    public override void GetJavascript(EditionContext context, JavascriptBuilder builder) {
      // Saves the current function variables and parameters into locals that the emitted code
      // after fetch can refer to. CallSynapseWebService's handlers restore scope from these same
      // two names.
      builder.AppendLine("var variableTemp = scope.functionVariables;");
      builder.AppendLine("var parameterTemp = scope.functionParameters;");
      builder.Append("var url = scope.$eval(\"");
      builder.Append(this.attributeUrl.GetAngularExpression());
      builder.AppendLine("\");");
      // data is evaluated from XmlSendValue here. The body below evaluates the same expression
      // again for its xml property.
      builder.Append("var data = scope.$eval(\"");
      builder.Append(this.XmlSendValue.GetAngularExpression());
      builder.AppendLine("\");");
      builder.Append("var token = scope.$eval(\"");
      builder.Append(this.token.GetAngularExpression());
      builder.AppendLine("\");");
      // credentials: 'include' makes fetch send cookies with the request. The evaluated token
      // travels in an ApiKey header, and both Accept and Content-Type are JSON.
      builder.AppendLine("fetch(url, {");
      builder.Append("method: 'POST',");
      builder.AppendLine("withCredentials: true,");
      builder.AppendLine("credentials: 'include',");
      builder.AppendLine("headers:{");
      builder.IncreaseIndent();
      builder.AppendLine("\"Accept\": 'application/json' ,");
      builder.AppendLine("\"ApiKey\": token,");
      builder.AppendLine("\"Content-Type\": 'application/json'");
      builder.DecreaseIndent();
      builder.AppendLine("},");
      // The body is a JSON object with two properties, site and xml, each evaluated from its
      // expression at request time. For example, a site of A and an xml of <x/> give
      // {"site":"A","xml":"<x/>"}.
      builder.AppendLine("body:JSON.stringify({");
      builder.IncreaseIndent();
      builder.Append("\"site\": scope.$eval(\""); 
      builder.Append(this.site.GetAngularExpression());
      builder.AppendLine("\"),");
      builder.Append("\"xml\": scope.$eval(\""); 
      builder.Append(this.XmlSendValue.GetAngularExpression());
      builder.AppendLine("\")");
      builder.DecreaseIndent();
      builder.AppendLine("})");
      builder.AppendLine("})");
      // ConstructCallBack receives the statement's Callback and Variable from the base class. It
      // appends its code directly after the closing parenthesis of the fetch call.
      base.ConstructCallBack(builder, this.Callback, this.Variable);
    }

    internal CallFrancePCIWebService(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id) {
    }

    internal override void SetParent(Entity parent) {
      base.SetParent(parent);
      if (this.m_attributeUrl != null) this.m_attributeUrl.SetParent(this);
      if (this.m_token != null) this.m_token.SetParent(this);
      if (this.m_site != null) this.m_site.SetParent(this);
      if (this.m_XmlSendValue != null) this.m_XmlSendValue.SetParent(this);

    }

    /// <summary>
    /// A missing attribute leaves its expression null. GetJavascript calls GetAngularExpression on
    /// all four expressions without checks, so each must be set before code is generated.
    /// </summary>
    internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element) {
      this.m_attributeUrl = Entity.ReadEntity<Expression>(this, entities, element, "attributeUrl", default(Expression));
      this.m_token = Entity.ReadEntity<Expression>(this, entities, element, "token", default(Expression));
      this.m_site = Entity.ReadEntity<Expression>(this, entities, element, "site", default(Expression));
      this.m_XmlSendValue = Entity.ReadEntity<Expression>(this, entities, element, "XmlSendValue", default(Expression));
      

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
    
    public Expression site {
      get {
        return this.m_site;
      }

      set {
        this.m_site = value;
      }
    }
    
    public Expression XmlSendValue {
      get {
        return this.m_XmlSendValue;
      }

      set {
        this.m_XmlSendValue = value;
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
