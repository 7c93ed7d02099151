/*
 * Gives the DateCreation value of the edition context's ContextData as a Date expression. The
 * server reads it from the context passed to Evaluate, and the client reads context.DateCreation.
 * The node keeps no data of its own. The Accept overloads, including the context-expression ones,
 * forward this to select the FicheDateCreationExpression case.
 */
using Forms.Module.Common.Model;
using System;
using System.Collections.Generic;
using System.Text;

namespace Forms.Module.Common.Entities
{
    public sealed class FicheDateCreationExpression : ContextExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // The null-conditional returns null when ContextData is absent instead of throwing.
            // The context itself must not be null, since it is dereferenced first.
            return context.ContextData?.DateCreation;
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            // Uses the same property name as the server side, read from the client variable
            // context.
            builder.Append("context.DateCreation");
        }

        public override ExpressionType Type
        {
            get
            {
                return ExpressionType.Date;
            }
        }

        internal FicheDateCreationExpression(Dictionary<Guid, Entity> entities, Guid id)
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
            base.ReadData(entities, element);
        }

        #endregion

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IContextExpressionVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override void Accept(IExpressionVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IContextExpressionSwitch<T> s)
        {
            return s.Get(this);
        }

        public override T Accept<T>(IExpressionSwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
