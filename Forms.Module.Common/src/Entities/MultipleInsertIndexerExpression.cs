/*
 * Indexes into a list of insert items: the left operand must give an IList and the right gives the
 * position. The client form is plain bracket indexing, left[right]. Type is InsertItem, which
 * DotExpression checks before adding .model to client paths built on top of it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class MultipleInsertIndexerExpression : BinaryExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                IList list = (IList) LeftOperand.Evaluate(context, model);
                // Convert.ToInt32 rounds a fractional index to even, so 1.5 and 2.5 both give 2. A
                // left value that is not a list, or a null, throws here, and the catch returns
                // null.
                int index = Convert.ToInt32(RightOperand.Evaluate(context, model));
                // An index below 0 or at or past Count throws in the standard list types and also
                // ends in null.
                return list[index];
            }
            catch
            {
                return null;
            }
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            // Each operand's client code is placed as is, giving <list>[<index>].
            builder.Append(LeftOperand.GetAngularExpression());
            builder.Append("[");
            builder.Append(RightOperand.GetAngularExpression());
            builder.Append("]");
        }
        
        public override ExpressionType Type => ExpressionType.InsertItem;
        
        internal MultipleInsertIndexerExpression(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);
		}

		internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
		{
			base.ReadData(entities, element);
		}

		public override void Accept(Entities.IEntityVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override T Accept<T>(IEntitySwitch<T> s)
		{
			return s.Get(this);
		}

		public override void Accept(Entities.IExpressionVisitor visitor)
		{
			visitor.Visit(this);
		}

        public override T Accept<T>(IExpressionSwitch<T> s)
		{
			return s.Get(this);
		}
    }
}
