/*
 * Supplies a line break as a constant string expression with no operand. Evaluate returns it on
 * the server, and GetAngularExpression writes it as a literal into the client expression.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class NewLineExpression : Expression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // A single line feed character, independent of context and model.
            return "\n";
        }

        public override void GetAngularExpression(System.Text.StringBuilder builder)
        {
            // The doubled backslashes leave \r\n inside a quoted JavaScript literal, so the client
            // value is a carriage return followed by a line feed.
            builder.Append("'\\r\\n'");
        }

        public override ExpressionType Type
        {
            get
            {
                // Always a string.
                return ExpressionType.String;
            }
        }

        internal NewLineExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        /// <summary>
        /// Each Accept overload passes this concrete type on, so the visitor or switch runs its
        /// handler for this expression.
        /// </summary>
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
