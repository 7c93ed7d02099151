/*
 * Produces one JavaScript assignment that stores the scope evaluation of an expression in
 * scope.functionVariables, under the variable's FilteredName. ReadData resolves the target
 * variable and the value expression from XML, and SetParent attaches the value expression to this
 * statement.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    public sealed class SetFunctionVariableValueStatement : Statement
    {
        private FunctionVariable m_Variable;
        private Expression m_Value;

        #region implementation

        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // Example: a variable total and an expression whose Angular form is a+b give
            // scope.functionVariables.total = scope.$eval("a+b");. Both Variable and Value must be
            // set, or building the line throws.
            builder.Append("scope.functionVariables.");
            builder.Append(Variable.FilteredName);
            builder.Append(" = ");
            builder.AppendLine(string.Format("scope.$eval(\"{0}\");", Value.GetAngularExpression()));
        }
        #endregion

        #region Entity implementation

        internal SetFunctionVariableValueStatement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // The value may be absent at load time; it is needed only when the script is
            // generated.
            if (m_Value != null)
                m_Value.SetParent(this);
        }
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // The type argument takes the place of a cast on the null default; both entries fall
            // back to null when missing.
            m_Variable = ReadEntity<FunctionVariable>(this, entities, element, "Variable", null);
            m_Value = ReadEntity(this, entities, element, "Value", (Expression)null);

            base.ReadData(entities, element);
        }

        public FunctionVariable Variable
        {
            get
            {
                return m_Variable;
            }
            set
            {
                m_Variable = value;
            }
        }

        public Expression Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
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
