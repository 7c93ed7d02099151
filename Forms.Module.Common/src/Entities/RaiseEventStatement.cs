/*
 * Emits an Angular $broadcast of a named event from forms.Scope, passing argument expressions
 * evaluated on the current scope. ReadData resolves the event and its argument list from XML.
 * GetJavascript takes the event name and parameter count from the Event, and the argument values
 * from this statement's own Parameters. SetParent attaches those arguments to this statement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    public sealed class RaiseEventStatement : Statement
    {
        private Event m_Event;
        private FunctionCallParameter[] m_Parameters;

        #region implementation
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // The event name is written between single quotes exactly as stored.
            builder.Append("forms.Scope.$broadcast('");
            builder.Append(this.Event.EventName);
            builder.Append("'");
            
            // Arguments are added only when the event declares parameters; otherwise the call is
            // just $broadcast('name').
            if(this.Event.Parameters.Length > 0)
            {
                builder.Append(", ");
                // Argument positions come from sorting on the function parameter's FilteredName,
                // not from list order. Example: parameters beta and alpha are sent as alpha's
                // value, then beta's.
                var orderedParameters = Parameters.OrderBy(p => p.FunctionParameter.FilteredName).ToArray();
                for(var i = 0; i < orderedParameters.Length; i++)
                {
                    if(i > 0)
                        builder.Append(", ");
                    // A parameter without an expression keeps its slot as the JavaScript value
                    // undefined, so later arguments do not shift.
                    if (orderedParameters[i].ExpressionParameter == null) { builder.Append("undefined"); continue; }
                    builder.Append("scope.$eval(\"");
                    builder.Append(orderedParameters[i].ExpressionParameter.GetAngularExpression());
                    builder.Append("\")");
                }
            }
            
            builder.AppendLine(");");
        }
        #endregion

        #region Entity implementation

        internal RaiseEventStatement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            // Relies on ReadData having set m_Parameters, at least to an empty array.
            foreach (var parameter in m_Parameters)
                parameter.SetParent(this);
        }
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Event = ReadEntity(this, entities, element, "Event", (Event)null);
            // A missing Parameters entry yields an empty array. A missing Event yields null, which
            // GetJavascript dereferences.
            m_Parameters = ReadEntities(this, entities, element, "Parameters", new FunctionCallParameter[0]);

            base.ReadData(entities, element);
        }

        public Event Event
        {
            get
            {
                return m_Event;
            }
            set
            {
                m_Event = value;
            }
        }


        public FunctionCallParameter[] Parameters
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
