/*
 * Turns a date or a duration into a month number, in Evaluate for the server and
 * GetAngularExpression for the client, branching on Operand.Type the same way in both. A Date
 * gives its calendar month, and a Duration gives a whole number of average-length months. Other
 * operand types return null from Evaluate and emit no client text. Any exception raised while
 * evaluating is caught and becomes null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class ToMonthsExpression : UnaryExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                if (Operand.Type == ExpressionType.Date)
                {
                    DateTime d = (DateTime)Operand.Evaluate(context, model);
                    // Calendar month, 1 to 12.
                    return d.Month;
                }
                else if (Operand.Type == ExpressionType.Duration)
                {
                    TimeSpan ts = (TimeSpan)Operand.Evaluate(context, model);
                    // Divides whole days by an average month of 365.25 / 12 = 30.4375 days and
                    // drops the fraction toward zero, e.g. 100 days gives 3.285, so 3. Hours below
                    // a full day are ignored because ts.Days is used, and -100 days gives -3.
                    return (int)Math.Truncate(ts.Days / (365.25 / 12));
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
                builder.Append("fm_ex_date_to_months(");
                Operand.GetAngularExpression(builder);
                builder.Append(")");
            }
            else if (Operand.Type == ExpressionType.Duration)
            {
                builder.Append("fm_ex_time_to_months(");
                Operand.GetAngularExpression(builder);
                builder.Append(")");
            }
        }

        public override ExpressionType Type
        {
            get
            {
                // Integer for both branches; the cast turns the duration result into an int.
                return ExpressionType.Integer;
            }
        }

        internal ToMonthsExpression(Dictionary<Guid, Entity> entities, Guid id)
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
