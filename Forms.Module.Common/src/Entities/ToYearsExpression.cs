/*
 * Turns a date or a duration into a year count, in Evaluate for the server and
 * GetAngularExpression for the client, branching on Operand.Type the same way in both. A Date
 * gives its calendar year, and a Duration gives a whole number of average-length years. Other
 * operand types return null from Evaluate and emit no client text. Any exception raised while
 * evaluating is caught and becomes null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class ToYearsExpression : UnaryExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                if (Operand.Type == ExpressionType.Date)
                {
                    DateTime d = (DateTime)Operand.Evaluate(context, model);
                    // Calendar year, 1 to 9999 as DateTime allows.
                    return d.Year;
                }
                else if (Operand.Type == ExpressionType.Duration)
                {
                    TimeSpan ts = (TimeSpan)Operand.Evaluate(context, model);
                    // Divides whole days by an average year of 365.25 days and truncates toward
                    // zero, e.g. 800 days gives 2.19, so 2, and -800 days gives -2; hours below a
                    // full day are ignored.
                    return (int)Math.Truncate(ts.Days / 365.25);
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
                builder.Append("fm_ex_date_to_years(");
                Operand.GetAngularExpression(builder);
                builder.Append(")");
            }
            else if (Operand.Type == ExpressionType.Duration)
            {
                builder.Append("fm_ex_time_to_years(");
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

        internal ToYearsExpression(Dictionary<Guid, Entity> entities, Guid id)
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
