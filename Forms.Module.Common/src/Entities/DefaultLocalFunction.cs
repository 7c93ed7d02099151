/*
 * Base for functions whose body is a list of statements plus local variables, and it writes that
 * body as JavaScript. GetJavascriptBody saves scope.functionVariables and installs a new object
 * with each variable set to null. It then writes every statement in order and afterwards puts the
 * saved object back. Function.GetJavascript wraps this body with the parameter setup, and
 * subclasses may wrap it differently.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    public abstract class DefaultLocalFunction : Function
    {
        #region Fields

        private StatementList m_Statements;

        private FunctionVariable[] m_Variables;
        #endregion

        #region Internal

        /// <summary>
        /// With variables a and b this writes "scope.functionVariables = {", "a: null,", "b:
        /// null,", "};", then the statements, then the restore line.
        /// </summary>
        public override void GetJavascriptBody(EditionContext context, JavascriptBuilder jb)
        {
            jb.AppendLine("var oldVariables = scope.functionVariables;");
            // When the function has no variables, the current object is left in place, so the
            // statements see the caller's scope.functionVariables.
            if (Variables.Length != 0)
            {
                jb.AppendLine("scope.functionVariables = {");
                jb.IncreaseIndent();
                foreach (var variable in Variables)
                {
                    jb.AppendLine(string.Format("{0}: null,", variable.FilteredName));
                }
                jb.DecreaseIndent();
                jb.AppendLine("};");
            }

            foreach (var statement in Statements.Statements)
            {
                statement.GetJavascript(context, jb);
            }

            jb.AppendLine("scope.functionVariables = oldVariables;");
        }
        #endregion


        internal DefaultLocalFunction(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_Statements != null)
            {
                m_Statements.SetParent(this);
            }
            // ReadData defaults m_Variables to an empty array when the XML has none, so this loop
            // runs zero times, provided ReadData has already run.
            foreach (var fv in m_Variables)
                fv.SetParent(this);
        }

        internal override void ReadData(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Xml.XmlElement element)
        {
            m_Statements = ReadEntity<StatementList>(this, entities, element, "Statements", null);
            m_Variables = ReadEntities<FunctionVariable>(this, entities, element, "Variables", new FunctionVariable[0]);
            base.ReadData(entities, element);
        }


        public StatementList Statements
        {
            get { return m_Statements; }
            set { m_Statements = value; }
        }

        public FunctionVariable[] Variables
        {
            get { return m_Variables; }
            set { m_Variables = value; }
        }


    }
}
