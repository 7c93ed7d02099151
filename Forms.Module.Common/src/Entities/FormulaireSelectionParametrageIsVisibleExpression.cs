/*
 * Exposes the context flag FormulaireSelectionParametrageIsVisible as a boolean expression. The
 * server reads the flag from the edition context's data and gives null when no context data is
 * present. The client reads the same name from its context object. There are no child expressions,
 * so SetParent and ReadData only defer to the base.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class FormulaireSelectionParametrageIsVisibleExpression : ContextExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // The object cast gives both branches of the conditional a common type, boxing the
            // flag.
            return context.ContextData == null ? null : (object) context.ContextData.FormulaireSelectionParametrageIsVisible;
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            builder.Append("context.FormulaireSelectionParametrageIsVisible");
        }
        
        public override ExpressionType Type => ExpressionType.Boolean;
        
        internal FormulaireSelectionParametrageIsVisibleExpression(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);
		}

		internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
		{
			base.ReadData(entities, element);
		}

		public override void Accept(Entities.IEntityVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override T Accept<T>(IEntitySwitch<T> s)
		{
			return s.Get(this);
		}

		/// <summary>
		/// This node also dispatches to context-expression visitors and switches, not just the
		/// general ones.
		/// </summary>
		public override void Accept(Entities.IContextExpressionVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override void Accept(Entities.IExpressionVisitor visitor)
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
