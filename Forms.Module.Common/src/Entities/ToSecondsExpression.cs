/*
 * Reads the seconds part of a duration or a date, in Evaluate on the server and
 * GetAngularExpression on the client. Operand.Type decides the branch in both methods, Duration
 * first and Date second. Any other operand type gives null from Evaluate and adds no client text.
 * Exceptions while evaluating, including a null value that cannot be unboxed, are caught and yield
 * null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class ToSecondsExpression : UnaryExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                if (Operand.Type == ExpressionType.Duration)
                {
                    TimeSpan ts = (TimeSpan)Operand.Evaluate(context, model);
                    // Seconds component only, 0 to 59 for positive spans: 1 minute 30 seconds
                    // gives 30, whereas TotalSeconds would give 90.
                    return ts.Seconds;
                }
                else if (Operand.Type == ExpressionType.Date)
                {
                    DateTime d = (DateTime)Operand.Evaluate(context, model);
                    // Second within the minute, 0 to 59; milliseconds are dropped.
                    return d.Second;
                }
                else
                    return null;
            }
            catch { return null; }
        }

        public override void GetAngularExpression(System.Text.StringBuilder builder)
        {
            // Same branch order as Evaluate, so the client reads the same component as the server.
            if (Operand.Type == ExpressionType.Duration)
            {
                builder.Append("fm_ex_time_to_seconds(");
                Operand.GetAngularExpression(builder);
                builder.Append(")");
            }
            else if (Operand.Type == ExpressionType.Date)
            {
                builder.Append("fm_ex_date_to_seconds(");
                Operand.GetAngularExpression(builder);
                builder.Append(")");
            }
        }

        public override ExpressionType Type
        {
            get
            {
                // Integer in both branches, because Seconds and Second are int.
                return ExpressionType.Integer;
            }
        }

        internal ToSecondsExpression(Dictionary<Guid, Entity> entities, Guid id)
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
