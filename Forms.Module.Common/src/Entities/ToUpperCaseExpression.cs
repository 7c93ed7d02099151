/*
 * A string expression that upper-cases its operand, using String.ToUpper on the server and
 * toUpperCase() in Angular.
 */
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;
using System.Text;

namespace Forms.Module.Common.Entities
{
    public sealed class ToUpperCaseExpression : UnaryExpression
    {
        #region Methods

        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // The cast accepts a string or null; any other value throws here, since this method
            // has no catch.
            var text = (string)Operand.Evaluate(context, model);
            // Null and empty both give an empty string, so evaluation never returns null.
            if (!string.IsNullOrEmpty(text))
            {
                // ToUpper() with no argument uses the current thread culture's casing rules.
                return text.ToUpper();
            }
            else
            {
                return string.Empty;
            }
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            Operand.GetAngularExpression(builder);
            // An operand rendered as x produces x.toUpperCase().
            builder.Append(".toUpperCase()");
        }

        #endregion

        #region Properties

        public override ExpressionType Type
        {
            get { return ExpressionType.String; }
        }

        #endregion

        internal ToUpperCaseExpression(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Xml.XmlElement element)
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
