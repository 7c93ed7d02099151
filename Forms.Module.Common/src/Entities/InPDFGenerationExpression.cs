/*
 * Reports, as a Boolean expression, the InPDFGeneration flag of the edition context. On the server
 * it reads that flag; in the client expression it is the constant false. The node stores nothing
 * of its own. Each Accept overload forwards this to the visitor or switch.
 */
using Forms.Module.Common.Model;
using System;
using System.Collections.Generic;
using System.Text;

namespace Forms.Module.Common.Entities
{
    public sealed class InPDFGenerationExpression : ContextExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // The context must not be null; the flag is returned boxed.
            return context.InPDFGeneration;
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            // A literal false, so on the client any condition built on this node sees it as false.
            builder.Append("false");
        }

        public override ExpressionType Type
        {
            get
            {
                return ExpressionType.Boolean;
            }
        }

        internal InPDFGenerationExpression(Dictionary<Guid, Entity> entities, Guid id)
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
