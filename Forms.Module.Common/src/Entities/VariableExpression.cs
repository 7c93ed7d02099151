/*
 * References a FunctionVariable. Its type is derived from the variable through
 * VariableExpressionType.GetType, and the client reads functionVariables.<FilteredName>. Server
 * evaluation returns the FunctionVariable entity itself. ReadData resolves the "Variable"
 * reference, and the Accept overloads dispatch to the VariableExpression case.
 */
using Forms.Module.Common.Model;
using System;
using System.Collections.Generic;
using System.Text;

namespace Forms.Module.Common.Entities
{
    public sealed class VariableExpression : Expression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // The result is the entity, not a value held by it, so callers receive a
            // FunctionVariable object, or null when none is set.
            return Variable;
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            builder.Append("functionVariables.");
            // A variable whose FilteredName is total yields functionVariables.total; Variable must
            // be set.
            builder.Append(Variable.FilteredName);
        }

        private FunctionVariable m_Variable;

        /// <summary>
        /// Recomputed on each read, following whichever Variable is currently assigned.
        /// </summary>
        public override ExpressionType Type => VariableExpressionType.GetType(Variable);

        internal VariableExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        #region Outils de lecture/écriture

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, System.Xml.XmlElement element)
        {
            m_Variable = ReadEntity<FunctionVariable>(this, entities, element, "Variable", null);
            base.ReadData(entities, element);
        }

        #endregion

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

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IExpressionVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IExpressionSwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
