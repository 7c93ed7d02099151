/*
 * Converts a duration operand into its total seconds as a real number, both when evaluated
 * directly and when written out as script text. Both paths depend on the operand's type being
 * Duration. The other members pass construction, parenting and XML reading to the base class and
 * dispatch visitors to this type's overload.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Fractional number of seconds in a duration.
    /// </summary>
    public sealed class ToTotalSecondsExpression : UnaryExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // Any exception from evaluating the operand or casting its result to TimeSpan is
            // swallowed and returns null, the same as a non-duration operand.
            try
            {
                if (Operand.Type == ExpressionType.Duration)
                {
                    TimeSpan ts = (TimeSpan)Operand.Evaluate(context, model);
                    // TotalSeconds includes the fraction, e.g. 2 minutes 500 ms gives 120.5; it is
                    // cast to decimal for the Real result type.
                    return (decimal)ts.TotalSeconds;
                }
                else
                    return null;
            }
            catch { return null; }
        }

        public override void GetAngularExpression(System.Text.StringBuilder builder)
        {
            // Only duration operands produce any script text.
            if (Operand.Type == ExpressionType.Duration)
            {
                builder.Append("fm_ex_time_to_total_seconds(");
                Operand.GetAngularExpression(builder);
                builder.Append(")");
            }
        }

        /// <summary>
        /// Reported as Real even for a non-duration operand, although Evaluate then yields null and
        /// no script is written.
        /// </summary>
        public override ExpressionType Type
        {
            get
            {
                return ExpressionType.Real;
            }
        }

        internal ToTotalSecondsExpression(Dictionary<Guid, Entity> entities, Guid id)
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

        /// <summary>
        /// Calling Get with this exact type selects the switch's overload for this expression and
        /// returns its result.
        /// </summary>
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
