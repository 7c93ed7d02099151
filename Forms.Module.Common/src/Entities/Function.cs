/*
 * Base of the module's functions. It turns a named function with parameters into an AngularJS
 * scope method. GetJavascript writes scope.Function_<name> = function(...) with the parameters
 * sorted by filtered name and swaps scope.functionParameters for an object holding them. It then
 * writes the subclass body through GetJavascriptBody and restores the saved object.
 * RegisterContext does nothing here, and subclasses may override it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Contracts;
using System.Linq;

namespace Forms.Module.Common.Entities
{
    public abstract class Function : Entity
    {
        #region Fields

        private string m_Name;
        private string m_Description;
        private FunctionParameter[] m_Parameters;

        private string m_Annotation;
        #endregion

        #region Properties

        public abstract void GetJavascriptBody(EditionContext context, JavascriptBuilder builder);

        public abstract void Accept(IFunctionVisitor visitor);

        public abstract T Accept<T>(IFunctionSwitch<T> s);

        public string FilteredName
        {
            get { return Utils.FilterName(Name); }
        }

        /// <summary>
        /// If FilteredName is X, the scope method is named "Function_X"; EventHandlerFunction calls
        /// it by this name.
        /// </summary>
        public string FunctionName
        {
            get { return string.Format("Function_{0}", FilteredName); }
        }

        #endregion

        #region Internal
        public virtual void RegisterContext(RegistrationContext registrationContext)
        {

        }

        /// <summary>
        /// With parameters b and a, this writes "scope.Function_F = function(a, b) {", saves
        /// oldParameters, builds newParameters as "{ a: a, b: b, }", installs it, writes the body,
        /// restores oldParameters and closes with "};".
        /// </summary>
        public virtual void GetJavascript(EditionContext context, JavascriptBuilder jb)
        {
            jb.Append("scope.");
            jb.Append(FunctionName);
            jb.Append(" = function(");
            // Callers pass arguments by position, so they must follow this alphabetical order of
            // filtered names, not the declaration order.
            jb.Append(string.Join(", ", Parameters.Select(p => p.FilteredName).OrderBy(fn => fn)));
            jb.AppendLine(") {");
            jb.IncreaseIndent();

            jb.AppendLine("var oldParameters = scope.functionParameters;");
            // With no parameters, scope.functionParameters keeps the caller's object for the body.
            if (Parameters.Length != 0)
            {
                jb.AppendLine("var newParameters = {");
                jb.IncreaseIndent();
                foreach (var parameter in Parameters.OrderBy(p => p.FilteredName))
                {
                    jb.AppendLine(string.Format("{0}: {0},", parameter.FilteredName));
                }
                jb.DecreaseIndent();
                jb.AppendLine("};");

                jb.AppendLine("scope.functionParameters = newParameters;");
            }

            GetJavascriptBody(context, jb);

            // Runs after the body so that scope.functionParameters holds the object that was in
            // place before this call.
            jb.AppendLine("scope.functionParameters = oldParameters;");

            jb.DecreaseIndent();
            jb.AppendLine("};");
        }
        #endregion


        internal Function(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // ReadData defaults m_Parameters to an empty array, so this loop must run after
            // ReadData.
            foreach (var fp in m_Parameters)
                fp.SetParent(this);
        }

        internal override void ReadData(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Xml.XmlElement element)
        {
            m_Name = ReadString(this, entities, element, "Name", String.Empty);
            m_Description = ReadString(this, entities, element, "Description", String.Empty);
            m_Parameters = ReadEntities<FunctionParameter>(this, entities, element, "Parameters", new FunctionParameter[0]);
            m_Annotation = ReadString(this, entities, element, "Annotation", String.Empty);
            base.ReadData(entities, element);
        }


        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public FunctionParameter[] Parameters
        {
            get { return m_Parameters; }
            set { m_Parameters = value; }
        }

        public string Annotation
        {
            get { return m_Annotation; }
            set { m_Annotation = value; }
        }
    }
}
