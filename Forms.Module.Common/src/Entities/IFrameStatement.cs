/*
 * Represents a statement that loads content into a page element through ChargementIFrame. ReadData
 * fills a URL expression, an element id expression and a list of named parameters from XML, and
 * SetParent then attaches each of them to this statement. GetJavascript turns them into client
 * code that builds a parameters object, evaluates each parameter value in the Angular scope, and
 * passes the element id, the evaluated URL and that object to ChargementIFrame.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Gestion Iframe
    /// </summary>
    public sealed class IFrameStatement : Statement
    {
        private Expression m_Url;
        private Expression m_ElementId;
        private OpenEasilyUrlParameter[] m_Parameters;

        /// <summary>
        /// Example: with one parameter named id whose Angular expression is x, the output is
        /// parameters = {}; then parameters["id"] = scope.$eval("x"); then
        /// ChargementIFrame(&lt;id&gt;,scope.$eval("&lt;url&gt;"),parameters);. The element id
        /// expression is inserted as-is, while the URL and each parameter value are wrapped in
        /// scope.$eval. Url and ElementId are dereferenced without null checks.
        /// </summary>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            builder.AppendLine("parameters = {};");
            foreach (OpenEasilyUrlParameter parameter in Parameters)
            {
                builder.Append("parameters[\"");
                builder.Append(parameter.Name);
                builder.Append("\"] = scope.$eval(\"");
                builder.Append(parameter.Value.GetAngularExpression());
                builder.AppendLine("\");");
            }
            builder.Append("ChargementIFrame(");
            builder.Append(ElementId.GetToStringAngularExpression());
            builder.Append(",");
            builder.Append(string.Format("scope.$eval(\"{0}\")", Url.GetToStringAngularExpression()));
            builder.Append(",");
            builder.Append("parameters");
            builder.AppendLine(");");
        }

        internal IFrameStatement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_Url != null)
                m_Url.SetParent(this);
            if (m_ElementId != null)
                m_ElementId.SetParent(this);
            // No null check on m_Parameters. ReadData defaults it to an empty array, but a null
            // assigned through the Parameters setter would throw here.
            foreach (OpenEasilyUrlParameter entity in m_Parameters)
                entity.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Url = ReadEntity<Expression>(this, entities, element, "Url", null);
            m_ElementId = ReadEntity<Expression>(this, entities, element, "ElementId", null);
            // An empty array is the fallback rather than null, so both GetJavascript and SetParent
            // can loop over it directly.
            m_Parameters = ReadEntities<OpenEasilyUrlParameter>(this, entities, element, "Parameters", new OpenEasilyUrlParameter[] { });
            base.ReadData(entities, element);
        }

        public Expression Url
        {
            get { return m_Url; }
            set { m_Url = value; }
        }

        public Expression ElementId
        {
            get { return m_ElementId; }
            set { m_ElementId = value; }
        }

        public OpenEasilyUrlParameter[] Parameters
        {
            get { return m_Parameters; }
            set { m_Parameters = value; }
        }

        #region Visitor
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
        public override T Accept<T>(IEntitySwitch<T> s) { return s.Get(this); }
        public override void Accept(IStatementVisitor visitor) { visitor.Visit(this); }
        public override T Accept<T>(IStatementSwitch<T> s) { return s.Get(this); }
        #endregion
    }
}
