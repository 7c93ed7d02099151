/*
 * Renders the time of day of a date operand as text with hours and minutes, in Evaluate on the
 * server and in GetAngularExpression for the client. Only a Date operand is handled. For other
 * types Evaluate returns null and the client text is left unchanged, and exceptions during
 * evaluation also become null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class ToTimeStringExpression : UnaryExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                if (Operand.Type == ExpressionType.Date)
                {
                    // A null or non-DateTime value throws on unboxing here, and the catch returns
                    // null.
                    DateTime d = (DateTime)Operand.Evaluate(context, model);
                    // 24-hour clock with two-digit fields and no seconds, e.g. 9:05:40 PM gives
                    // "21:05"; the colon in a custom pattern stands for the current culture's time
                    // separator.
                    return d.ToString("HH:mm");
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
                builder.Append("fm_date_to_time_string(");
                Operand.GetAngularExpression(builder);
                builder.Append(")");
            }
        }

        public override ExpressionType Type
        {
            get
            {
                // A string regardless of the operand.
                return ExpressionType.String;
            }
        }

        internal ToTimeStringExpression(Dictionary<Guid, Entity> entities, Guid id)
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
