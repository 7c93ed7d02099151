/*
 * Represents the client variable closingMode as a String expression. Server evaluation always
 * returns null. The node holds no data of its own. Each Accept overload, including the
 * context-expression ones, forwards this to select the DialogModeExpression case.
 */
using Forms.Module.Common.Model;
using System;
using System.Collections.Generic;
using System.Text;

namespace Forms.Module.Common.Entities
{
    public sealed class DialogModeExpression : ContextExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // Null on every server evaluation; context and model are ignored.
            return null;
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            // Emitted as a bare identifier, so it is looked up in whatever scope the client
            // evaluates the expression in.
            builder.Append("closingMode");
        }

        public override ExpressionType Type
        {
            get
            {
                return ExpressionType.String;
            }
        }

        internal DialogModeExpression(Dictionary<Guid, Entity> entities, Guid id)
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
