/*
 * Generates client code that builds a post-message object and passes it to RaiseEvent. The
 * evaluated event name goes to GetPostMessageObject, which returns the object. Each parameter then
 * sets one property, keyed by its FilteredName, to its evaluated value. ReadData loads the name
 * and parameters from XML, and SetParent attaches them to this statement.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    public sealed class RaisePostMessageStatement : Statement
    {
        private Expression m_EventName;
        private PostMessageParameter[] m_Parameters;

        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // Declares a JavaScript variable named object; the property lines below write to it,
            // and RaiseEvent receives it last.
            builder.Append("var object = GetPostMessageObject(scope.$eval(\"");
            builder.Append(EventName.GetToStringAngularExpression());
            builder.AppendLine("\"));");

            // Example: parameters id and label with expressions x and y emit object["id"] =
            // scope.$eval("x"); and object["label"] = scope.$eval("y");. A later parameter with
            // the same FilteredName overwrites an earlier one.
            for (int index = 0; index < Parameters.Length; index++)
            {
                PostMessageParameter parameter = Parameters[index];
                builder.AppendLine(string.Format("object[\"{0}\"] = scope.$eval(\"{1}\");", parameter.FilteredName, parameter.Value.GetAngularExpression()));
            }

            // RaiseEvent is called only after every property is set, so it sees the complete
            // object.
            builder.AppendLine("RaiseEvent(object);");

        }

        #region Entity implementation

        internal RaisePostMessageStatement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            if (m_EventName != null)
                m_EventName.SetParent(this);

            // Iterated without a null check; ReadData supplies an empty array when the XML has no
            // parameters.
            foreach (var parameter in m_Parameters)
                parameter.SetParent(this);
        }
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_EventName = ReadEntity(this, entities, element, "EventName", (Expression)null);
            // Missing Parameters yields an empty array, and a missing EventName yields null.
            m_Parameters = ReadEntities<PostMessageParameter>(this, entities, element, "Parameters", new PostMessageParameter[0]);

            base.ReadData(entities, element);
        }

        public Expression EventName
        {
            get
            {
                return m_EventName;
            }
            set
            {
                m_EventName = value;
            }
        }


        public PostMessageParameter[] Parameters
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
