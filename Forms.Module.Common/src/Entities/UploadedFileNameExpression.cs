/*
 * Represents the client variable uploadedFileName as a String expression. Server evaluation always
 * returns null. The node stores nothing of its own. Each Accept overload, including the
 * context-expression ones, forwards this so visitors and switches reach the
 * UploadedFileNameExpression case.
 */
using Forms.Module.Common.Model;
using System;
using System.Collections.Generic;
using System.Text;

namespace Forms.Module.Common.Entities
{
    public sealed class UploadedFileNameExpression : ContextExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // Context and model are ignored, so the result is null for every call.
            return null;
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            // Emitted as a bare identifier, so it is looked up in whatever scope the client
            // evaluates the expression in.
            builder.Append("uploadedFileName");
        }

        public override ExpressionType Type
        {
            get
            {
                return ExpressionType.String;
            }
        }

        internal UploadedFileNameExpression(Dictionary<Guid, Entity> entities, Guid id)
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
