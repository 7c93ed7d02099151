/*
 * References a FunctionParameter. Its type is derived from the parameter through
 * ParameterExpressionType.GetType. On the client it reads functionParameters.<FilteredName>, while
 * server evaluation returns null. ReadData resolves the "Parameter" reference, and the Accept
 * overloads dispatch to the ParameterExpression case.
 */
using Forms.Module.Common.Model;
using System;
using System.Collections.Generic;
using System.Text;

namespace Forms.Module.Common.Entities
{
    public sealed class ParameterExpression : Expression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // Always null on the server, regardless of the parameter, context or model.
            return null;
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            builder.Append("functionParameters.");
            // A parameter whose FilteredName is amount yields functionParameters.amount; Parameter
            // must be set.
            builder.Append(Parameter.FilteredName);
        }

        private FunctionParameter m_Parameter;

        /// <summary>
        /// Recomputed on each read, so it follows whichever Parameter is currently assigned.
        /// </summary>
        public override ExpressionType Type => ParameterExpressionType.GetType(Parameter);

        internal ParameterExpression(Dictionary<Guid, Entity> entities, Guid id)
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
            m_Parameter = ReadEntity<FunctionParameter>(this, entities, element, "Parameter", null);
            base.ReadData(entities, element);
        }

        #endregion

        public FunctionParameter Parameter
        {
            get
            {
                return m_Parameter;
            }

            set
            {
                m_Parameter = value;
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
