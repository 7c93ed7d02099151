/*
 * Supplies today's date as a form expression. The server reads it from the local clock when
 * evaluating, and the client gets a call to the helper fm_ex_current_date(). The node stores
 * nothing beyond what the base reads. Every Accept overload hands this to the matching visitor or
 * switch, so dispatch picks the CurrentDateExpression case.
 */
using Forms.Module.Common.Model;
using System;
using System.Collections.Generic;
using System.Text;

namespace Forms.Module.Common.Entities
{
    public sealed class CurrentDateExpression : ContextExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // Date drops the time part of the local clock, so a call made at 14:35 returns the
            // same day at 00:00:00.
            return DateTime.Now.Date;
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            builder.Append("fm_ex_current_date()");
        }

        public override ExpressionType Type => ExpressionType.Date;

        internal CurrentDateExpression(Dictionary<Guid, Entity> entities, Guid id)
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
            // Passing this selects the visitor's overload for this concrete type; the
            // context-expression overloads below do the same for the narrower interfaces.
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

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
