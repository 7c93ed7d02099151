/*
 * Reads the hour part of a duration or a date, in Evaluate for the server and GetAngularExpression
 * for the client. Operand.Type picks the branch in both methods, Duration first and then Date.
 * With any other type, Evaluate returns null and the client text is left unchanged. Exceptions
 * while evaluating, including a null operand value that fails to unbox, also give null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class ToHoursExpression : UnaryExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                if (Operand.Type == ExpressionType.Duration)
                {
                    TimeSpan ts = (TimeSpan)Operand.Evaluate(context, model);
                    // The hours component, 0 to 23 for positive spans, not the total: 1 day 5
                    // hours 30 minutes gives 5, while TotalHours would give 29.5.
                    return ts.Hours;
                }
                else if (Operand.Type == ExpressionType.Date)
                {
                    DateTime d = (DateTime)Operand.Evaluate(context, model);
                    // Hour of the day on the 24-hour clock, 0 to 23.
                    return d.Hour;
                }
                else
                    return null;
            }
            catch { return null; }
        }

        public override void GetAngularExpression(System.Text.StringBuilder builder)
        {
            // The client call mirrors the server branch order, so both sides treat a given operand
            // type alike.
            if (Operand.Type == ExpressionType.Duration)
            {
                builder.Append("fm_ex_time_to_hours(");
                Operand.GetAngularExpression(builder);
                builder.Append(")");
            }
            else if (Operand.Type == ExpressionType.Date)
            {
                builder.Append("fm_ex_date_to_hours(");
                Operand.GetAngularExpression(builder);
                builder.Append(")");
            }
        }

        public override ExpressionType Type
        {
            get
            {
                // Integer in both branches, because Hours and Hour are int.
                return ExpressionType.Integer;
            }
        }

        internal ToHoursExpression(Dictionary<Guid, Entity> entities, Guid id)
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
