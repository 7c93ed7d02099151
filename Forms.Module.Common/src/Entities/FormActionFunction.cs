/*
 * A local function that replaces a built-in form action. Its body is not declared on the scope; it
 * runs when the action's overload event is broadcast. RegisterContext records the action's Guid as
 * overloaded. GetJavascript skips Function's scope declaration and parameter setup and writes only
 * a listener, which wraps the variable-scoped body from DefaultLocalFunction.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Contracts;
using System.Linq;

namespace Forms.Module.Common.Entities
{
    public sealed class FormActionFunction : DefaultLocalFunction
    {
        #region Fields

        private FormAction m_Action;

        #endregion

        #region Internal

        public override void RegisterContext(RegistrationContext registrationContext)
        {
            registrationContext.AddOverloadedFormAction(Action.GetGuid());
        }

        /// <summary>
        /// This bypasses Function.GetJavascript, so no scope.Function_ method is declared and
        /// scope.functionParameters is not replaced for this body.
        /// </summary>
        public override void GetJavascript(EditionContext context, JavascriptBuilder jb)
        {
            GetJavascriptBody(context, jb);
        }

        public override void GetJavascriptBody(EditionContext context, JavascriptBuilder jb)
        {
            // Produces scope.$on("overload_<GUID>", function() { ... });. The Guid is upper-cased,
            // so the broadcast name must match that exact casing.
            jb.Append("scope.$on(\"overload_");
            jb.Append(Action.GetGuid().ToString().ToUpper());
            jb.AppendLine("\", function() {");
            jb.IncreaseIndent();

            base.GetJavascriptBody(context, jb);

            jb.DecreaseIndent();
            jb.AppendLine("});");
        }
        #endregion


        internal FormActionFunction(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Xml.XmlElement element)
        {
            // When the XML has no Action, it defaults to FormAction.Imprimer.
            m_Action = ReadEnum<FormAction>(this, entities, element, "Action", FormAction.Imprimer);
            base.ReadData(entities, element);
        }

        public FormAction Action
        {
            get { return m_Action; }
            set { m_Action = value; }
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IFunctionVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IFunctionSwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
