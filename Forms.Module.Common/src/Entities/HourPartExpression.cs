/*
 * Extracts the time of day from a date operand as a duration, on the server through Evaluate and
 * on the client through GetAngularExpression. Both methods require Operand.Type to be Date.
 * Otherwise Evaluate returns null and no client text is written, and any exception while
 * evaluating also gives null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class HourPartExpression : UnaryExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                if (Operand.Type == ExpressionType.Date)
                {
                    // A null or non-DateTime operand value throws on unboxing, and the catch
                    // returns null.
                    DateTime d = (DateTime)Operand.Evaluate(context, model);
                    // Keeps hours, minutes and seconds only, so the date and the milliseconds are
                    // dropped, e.g. 14:35:20.750 becomes the duration 14:35:20.
                    return new TimeSpan(d.Hour, d.Minute, d.Second);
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
                builder.Append("fm_ex_date_to_part_hour(");
                Operand.GetAngularExpression(builder);
                builder.Append(")");
            }
        }

        public override ExpressionType Type
        {
            get
            {
                // Duration rather than Date, matching the TimeSpan that Evaluate returns.
                return ExpressionType.Duration;
            }
        }

        internal HourPartExpression(Dictionary<Guid, Entity> entities, Guid id)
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
        /// Each Accept overload hands this concrete type to the visitor or switch for double
        /// dispatch.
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
