/*
 * Supplies the current local date and time as a form expression. The server reads the clock at
 * evaluation, and the client gets a call to fm_ex_current_date_heure(). The node holds no data of
 * its own. Each Accept overload forwards this to the visitor or switch so the
 * CurrentDateTimeExpression case runs.
 */
using Forms.Module.Common.Model;
using System;
using System.Collections.Generic;
using System.Text;

namespace Forms.Module.Common.Entities
{
    public sealed class CurrentDateTimeExpression : ContextExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // Unlike the date-only expression, the time of day is kept, so a call at 14:35 returns
            // that instant, not midnight.
            return DateTime.Now;
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            builder.Append("fm_ex_current_date_heure()");
        }

        /// <summary>
        /// Reported as Date even though the value carries a time, the same type the date-only
        /// expression uses.
        /// </summary>
        public override ExpressionType Type => ExpressionType.Date;

        internal CurrentDateTimeExpression(Dictionary<Guid, Entity> entities, Guid id)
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
