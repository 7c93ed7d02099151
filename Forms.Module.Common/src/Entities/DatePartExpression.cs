/*
 * Strips the time of day from a date operand, both when evaluated on the server and when written
 * as a client-side expression. Evaluate and GetAngularExpression each check Operand.Type first, so
 * only a Date operand yields a value. For any other operand type, Evaluate returns null and
 * nothing is appended to the client text.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class DatePartExpression : UnaryExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                if (Operand.Type == ExpressionType.Date)
                {
                    // Unboxing a null operand value throws, and the catch below turns that into a
                    // null result.
                    DateTime d = (DateTime)Operand.Evaluate(context, model);
                    // Keeps the calendar day and sets the time to midnight, e.g. a value at
                    // 14:35:20 comes back at 00:00:00 of the same day.
                    return d.Date;
                }
                else
                    return null;
            }
            catch { return null; }
        }

        public override void GetAngularExpression(System.Text.StringBuilder builder)
        {
            if (Operand.Type == ExpressionType.Date)
            {
                builder.Append("fm_ex_date_to_part_date(");
                Operand.GetAngularExpression(builder);
                builder.Append(")");
            }
        }

        public override ExpressionType Type
        {
            get
            {
                // Date whatever the operand is, because the result is itself a date.
                return ExpressionType.Date;
            }
        }

        internal DatePartExpression(Dictionary<Guid, Entity> entities, Guid id)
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
        /// Each Accept overload passes this concrete type to the visitor or switch, so overload
        /// resolution picks the handler written for this expression.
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
