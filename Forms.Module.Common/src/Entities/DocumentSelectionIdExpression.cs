/*
 * Gives the edition context's document selection id as a string. The client reads
 * context.DocumentSelectionId directly. There are no child expressions, so SetParent and ReadData
 * only defer to the base.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class DocumentSelectionIdExpression : ContextExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // Three cases: no context data gives null; a set id gives its Guid string in the
            // default hyphenated form; an unset id gives the string of Guid.Empty. Callers
            // therefore always get a string whenever context data exists.
            return context.ContextData == null ? null : (context.ContextData.DocumentSelectionId.HasValue ? context.ContextData.DocumentSelectionId.Value.ToString() : System.Guid.Empty.ToString());
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            builder.Append("context.DocumentSelectionId");
        }
        
        public override ExpressionType Type => ExpressionType.String;
        
        internal DocumentSelectionIdExpression(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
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
		/// Besides the general visitors, this node also dispatches to context-expression visitors
		/// and switches.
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
