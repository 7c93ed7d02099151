/*
 * Reads a day count from a date or a duration operand, on the server in Evaluate and on the client
 * in GetAngularExpression. Both methods branch on Operand.Type the same way: a Date gives its day
 * of the month and a Duration gives its whole-day component. Any other operand type makes Evaluate
 * return null and appends nothing to the client text. Any exception during evaluation also yields
 * null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class ToDaysExpression : UnaryExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                if (Operand.Type == ExpressionType.Date)
                {
                    DateTime d = (DateTime)Operand.Evaluate(context, model);
                    // Day of the month, 1 to 31, not a count of days since some starting point.
                    return d.Day;
                }
                else if (Operand.Type == ExpressionType.Duration)
                {
                    TimeSpan ts = (TimeSpan)Operand.Evaluate(context, model);
                    // Whole days only, e.g. a duration of 1 day 12 hours gives 1; a negative
                    // duration gives a negative count.
                    return ts.Days;
                }
                else
                    return null;
            }
            catch { return null; }
        }

        public override void GetAngularExpression(System.Text.StringBuilder builder)
        {
            // Date and Duration call separate client functions, so each side reads the same part
            // of the value.
            if (Operand.Type == ExpressionType.Date)
            {
                builder.Append("fm_ex_date_to_days(");
                Operand.GetAngularExpression(builder);
                builder.Append(")");
            }
            else if (Operand.Type == ExpressionType.Duration)
            {
                builder.Append("fm_ex_time_to_days(");
                Operand.GetAngularExpression(builder);
                builder.Append(")");
            }
        }

        public override ExpressionType Type
        {
            get
            {
                // Integer for both branches, since Day and Days are both int.
                return ExpressionType.Integer;
            }
        }

        internal ToDaysExpression(Dictionary<Guid, Entity> entities, Guid id)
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
