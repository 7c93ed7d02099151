/*
 * Holds a fixed duration literal. ReadData loads a TimeSpan from the "Value" entry through
 * ReadDuration, and Evaluate hands it back unchanged. GetAngularExpression writes it for the
 * client via Convention.FromTimeSpan, so server and client share one stored value. The Accept
 * overloads dispatch to the DurationExpression case.
 */
using Forms.Module.Common.Model;
using System;
using System.Collections.Generic;
using System.Text;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    public sealed class DurationExpression : Expression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            return Value;
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            // The textual form is whatever Convention.FromTimeSpan produces, so changing that
            // method affects every duration literal this class emits.
            builder.Append(Convention.FromTimeSpan(Value));
        }

        /// <summary>
        /// TimeSpan.Zero until assigned, as the default of a TimeSpan field.
        /// </summary>
        private TimeSpan m_Value;

        public override ExpressionType Type => ExpressionType.Duration;

        internal DurationExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        #region Outils de lecture/écriture

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, System.Xml.XmlElement element)
        {
            m_Value = ReadDuration(this, entities, element, "Value", TimeSpan.Zero);
            base.ReadData(entities, element);
        }

        #endregion

        public TimeSpan Value
        {
            get
            {
                return m_Value;
            }

            set
            {
                m_Value = value;
            }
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
