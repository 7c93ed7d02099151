/*
 * Binds an Event to a FunctionCall and writes the AngularJS code that listens for the event and
 * calls the target function. RegisterContext adds the event to the registration context.
 * GetJavascript writes a named listener that drops the event object and forwards its remaining
 * arguments to the scope function. It then registers that listener with scope.$on under the
 * event's name. Event and Function are loaded from XML and must be set before either method is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Contracts;
using System.Linq;

namespace Forms.Module.Common.Entities
{
    public sealed class EventHandlerFunction : Entity
    {
        #region Fields

        private string m_Name;
        private Event m_Event;
        private FunctionCall m_Function;

        #endregion

        #region Properties

        public string FilteredName
        {
            get { return Utils.FilterName(Name); }
        }
        #endregion

        #region Internal
        public void RegisterContext(RegistrationContext context)
        {
            context.AddEvent(this.Event);
        }

        /// <summary>
        /// For event Event_Saved and a called function Function_Save with two parameters, this
        /// writes "var Func_Event_Saved = function(event, param1, param2) {",
        /// "scope.Function_Save(param1, param2);", "};", and then "scope.$on('Event_Saved',
        /// Func_Event_Saved);".
        /// </summary>
        public void GetJavascript(JavascriptBuilder jb)
        {
            string funcName = "Func_" + Event.EventName;
            jb.Append("var ");
            jb.Append(funcName);
            jb.Append(" = function");
            jb.Append("(event");
            // The argument count comes from the called function's Parameters, not from the Event's
            // Parameters. The first listener argument is the event object that AngularJS passes to
            // every $on listener.
            if (Function.Function.Parameters.Length != 0)
            {
                for (int i = 0; i < Function.Function.Parameters.Length; i++)
                {
                    jb.Append(", ");
                    jb.Append("param" + (i + 1).ToString());
                }
            }
            jb.AppendLine(") {");
            jb.IncreaseIndent();

            // Function.GetJavascript declares the callee's parameters sorted by filtered name, so
            // paramN binds to the Nth name in that alphabetical order.
            jb.Append("scope.");
            jb.Append(Function.Function.FunctionName);
            jb.Append("(");
            if (Function.Function.Parameters.Length != 0)
            {
                for (int i = 0; i < Function.Function.Parameters.Length; i++)
                {
                    // Unlike the listener signature, this call has no leading event argument, so
                    // the separator goes before every argument except the first.
                    if (i > 0) jb.Append(", ");
                    jb.Append("param" + (i + 1).ToString());
                }
            }
            jb.AppendLine(");");

            jb.DecreaseIndent();
            jb.AppendLine("};");

            jb.Append("scope.$on('");
            jb.Append(Event.EventName);
            jb.Append("', ");
            jb.Append(funcName);
            jb.AppendLine(");");
        }
        #endregion

        internal EventHandlerFunction(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_Function != null)
            {
                m_Function.SetParent(this);
            }
        }

        internal override void ReadData(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Xml.XmlElement element)
        {
            m_Name = ReadString(this, entities, element, "Name", String.Empty);
            m_Event = ReadEntity<Event>(this, entities, element, "Event", null);
            m_Function = ReadEntity<FunctionCall>(this, entities, element, "Function", null);
            base.ReadData(entities, element);
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public Event Event
        {
            get { return m_Event; }
            set { m_Event = value; }
        }

        public FunctionCall Function
        {
            get { return m_Function; }
            set { m_Function = value; }
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
