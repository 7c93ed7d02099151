/*
 * Represents a statement that prints several documents selected through one JetonId expression.
 * ReadData loads that expression, and SetParent attaches it to this statement. GetJavascript emits
 * a PrintMultiplesModels call whose single argument is the expression evaluated in the Angular
 * scope.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Impression de plusieurs documents
    /// </summary>
    public sealed class PrintMultiplesModelsStatement : Statement
    {
        private Expression m_JetonId;

        /// <summary>
        /// Example: for a JetonId string expression t, the emitted line is
        /// PrintMultiplesModels(scope.$eval("t"));. JetonId is dereferenced without a null check,
        /// so it must be set before generating code.
        /// </summary>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            builder.Append("PrintMultiplesModels(");
            builder.Append(string.Format("scope.$eval(\"{0}\")",JetonId.GetToStringAngularExpression()));
            builder.AppendLine(");");
        }

        internal PrintMultiplesModelsStatement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // A null JetonId is skipped here, but GetJavascript still needs it.
            if (m_JetonId != null)
                m_JetonId.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_JetonId = ReadEntity<Expression>(this, entities, element, "JetonId", null);
            base.ReadData(entities, element);
        }

        public Expression JetonId
        {
            get { return m_JetonId; }
            set { m_JetonId = value; }
        }

        #region Visitor
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
        public override T Accept<T>(IEntitySwitch<T> s) { return s.Get(this); }
        public override void Accept(IStatementVisitor visitor) { visitor.Visit(this); }
        public override T Accept<T>(IStatementSwitch<T> s) { return s.Get(this); }
        #endregion
    }
}
