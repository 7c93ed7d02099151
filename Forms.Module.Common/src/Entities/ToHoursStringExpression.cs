/*
 * Formats the hour part of a duration or a date as two-digit text, on the server through Evaluate
 * and on the client through GetAngularExpression. Both methods branch on Operand.Type, Duration
 * before Date. Any other type makes Evaluate return null and appends nothing to the client
 * expression. Exceptions raised while evaluating or formatting are caught and also give null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class ToHoursStringExpression : UnaryExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                if (Operand.Type == ExpressionType.Duration)
                {
                    TimeSpan ts = (TimeSpan)Operand.Evaluate(context, model);
                    // The TimeSpan custom "hh" specifier pads the hours component to two digits
                    // and leaves out days, e.g. 1 day 05:30 gives "05".
                    return ts.ToString("hh");
                }
                else if (Operand.Type == ExpressionType.Date)
                {
                    DateTime d = (DateTime)Operand.Evaluate(context, model);
                    // Uppercase "HH" selects the 24-hour clock, so 2 PM gives "14"; lowercase "hh"
                    // on a DateTime would give the 12-hour "02".
                    return d.ToString("HH");
                }
                else
                    return null;
            }
            catch { return null; }
        }

        public override void GetAngularExpression(System.Text.StringBuilder builder)
        {
            if (Operand.Type == ExpressionType.Duration)
            {
                builder.Append("fm_ex_time_to_hours_string(");
                Operand.GetAngularExpression(builder);
                builder.Append(")");
            }
            else if (Operand.Type == ExpressionType.Date)
            {
                builder.Append("fm_ex_date_to_hours_string(");
                Operand.GetAngularExpression(builder);
                builder.Append(")");
            }
        }

        public override ExpressionType Type
        {
            get
            {
                // A string in both branches, the text counterpart of ToHoursExpression.
                return ExpressionType.String;
            }
        }

        internal ToHoursStringExpression(Dictionary<Guid, Entity> entities, Guid id)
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
