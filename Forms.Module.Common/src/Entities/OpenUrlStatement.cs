/*
 * Generates a window.open call whose address is built by an Angular expression: the base URL
 * expression followed by each parameter as a query-string item. ReadData loads the URL and
 * parameter list from XML, and SetParent attaches them to this statement. GetJavascript joins
 * their string expressions inside one scope.$eval.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    public sealed class OpenUrlStatement : Statement
    {
        private Expression m_Url;
        private OpenEasilyUrlParameter[] m_Parameters;
     
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // Everything up to the closing quote below forms one Angular expression, so the query
            // string is put together when the scope evaluates it, not in C#.
            builder.Append("window.open(scope.$eval(\"");
            builder.Append(Url.GetToStringAngularExpression());

            // A null or empty parameter array leaves the URL expression unchanged.
            if (Parameters != null && Parameters.Length > 0)
            {
                // Example: URL u with parameters p=v and q=w gives
                // window.open(scope.$eval("u+'?p='+v+'&q='+w")); with u, v and w being each
                // expression's GetToStringAngularExpression text.
                for (int i = 0; i < Parameters.Length; i++)
                {
                    // The first parameter opens the query string with ?, and each later one joins
                    // with &.
                    if (i == 0)
                        builder.Append("+'?");
                    else
                        builder.Append("+'&");
                    builder.Append(Parameters[i].Name);
                    builder.Append("='+");
                    builder.Append(Parameters[i].Value.GetToStringAngularExpression());
                }
            }
            
            builder.AppendLine("\"));");
        }

        #region Entity implementation
        internal OpenUrlStatement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            if (m_Url != null)
                m_Url.SetParent(this);


            // m_Parameters is not null-checked, so this relies on ReadData's empty-array default.
            foreach (var parameter in m_Parameters)
                parameter.SetParent(this);
        }
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Url = ReadEntity(this, entities, element, "Url", (Expression)null);
            // Missing Parameters yields an empty array; a missing Url yields null.
            m_Parameters = ReadEntities(this, entities, element, "Parameters", new OpenEasilyUrlParameter[0]);

            base.ReadData(entities, element);
        }

        public Expression Url
        {
            get
            {
                return m_Url;
            }
            set
            {
                m_Url = value;
            }
        }


        public OpenEasilyUrlParameter[] Parameters
        {
            get
            {
                return m_Parameters;
            }
            set
            {
                m_Parameters = value;
            }
        }


        // visitor

        public override void Accept(IEntityVisitor visitor)
        {
            // Double dispatch to the visitor's overload for this type.
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }


        #region IStatementVisitor Members

        public override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IStatementSwitch<T> s)
        {
            return s.Get(this);
        }
        #endregion

        #endregion
    }
}
