/*
 * Supplies the current local time of day as a Duration expression. The server reads it from the
 * clock, and the client gets fm_ex_current_time(). The node keeps no data of its own. Each Accept
 * overload passes this on so visitors and switches reach the CurrentTimeExpression case.
 */
using Forms.Module.Common.Model;
using System;
using System.Collections.Generic;
using System.Text;

namespace Forms.Module.Common.Entities
{
    public sealed class CurrentTimeExpression : ContextExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // TimeOfDay is the TimeSpan elapsed since local midnight, so at 14:35 it yields
            // 14:35:00; this is why Type is Duration rather than Date.
            return DateTime.Now.TimeOfDay;
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            builder.Append("fm_ex_current_time()");
        }

        public override ExpressionType Type => ExpressionType.Duration;

        internal CurrentTimeExpression(Dictionary<Guid, Entity> entities, Guid id)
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
            base.ReadData(entities, element);
        }

        #endregion

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        /// <summary>
        /// The context-expression visitor overloads let code that handles only context-dependent
        /// nodes treat this one too.
        /// </summary>
        public override void Accept(IContextExpressionVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override void Accept(IExpressionVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IContextExpressionSwitch<T> s)
        {
            return s.Get(this);
        }

        public override T Accept<T>(IExpressionSwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
