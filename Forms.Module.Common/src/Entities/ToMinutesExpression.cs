/*
 * Reads the minute part of a duration or a date, in Evaluate on the server and in
 * GetAngularExpression for the client. Both methods test Operand.Type in the same order, Duration
 * and then Date. An operand of any other type gives null from Evaluate and no client text. Any
 * exception raised while evaluating, such as a null value that fails to unbox, is caught and
 * becomes null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class ToMinutesExpression : UnaryExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                if (Operand.Type == ExpressionType.Duration)
                {
                    TimeSpan ts = (TimeSpan)Operand.Evaluate(context, model);
                    // Minutes component only, 0 to 59 for positive spans: a span of 2 hours 15
                    // minutes gives 15, not the 135 of TotalMinutes.
                    return ts.Minutes;
                }
                else if (Operand.Type == ExpressionType.Date)
                {
                    DateTime d = (DateTime)Operand.Evaluate(context, model);
                    // Minute within the hour, 0 to 59.
                    return d.Minute;
                }
                else
                    return null;
            }
            catch { return null; }
        }

        public override void GetAngularExpression(System.Text.StringBuilder builder)
        {
            // Same branch order as Evaluate, so server and client read the same component.
            if (Operand.Type == ExpressionType.Duration)
            {
                builder.Append("fm_ex_time_to_minutes(");
                Operand.GetAngularExpression(builder);
                builder.Append(")");
            }
            else if (Operand.Type == ExpressionType.Date)
            {
                builder.Append("fm_ex_date_to_minutes(");
                Operand.GetAngularExpression(builder);
                builder.Append(")");
            }
        }

        public override ExpressionType Type
        {
            get
            {
                // Integer in both branches, since Minutes and Minute are int.
                return ExpressionType.Integer;
            }
        }

        internal ToMinutesExpression(Dictionary<Guid, Entity> entities, Guid id)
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
