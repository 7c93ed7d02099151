/*
 * An integer expression giving the length of its operand's string value. It is evaluated on the
 * server and also written as an Angular expression.
 */
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;
using System.Text;

namespace Forms.Module.Common.Entities
{
    public sealed class LengthExpression : UnaryExpression
    {
        #region Methods

        /// <summary>
        /// An empty string gives 0. A null operand makes .Length throw, and a non-string operand
        /// makes the cast throw. The catch turns both cases into null, not 0.
        /// </summary>
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                var text = (string)Operand.Evaluate(context, model);
                return text.Length;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// An operand rendered as x produces x.length.
        /// </summary>
        public override void GetAngularExpression(StringBuilder builder)
        {
            Operand.GetAngularExpression(builder);
            builder.Append(".length");
        }

        #endregion

        #region Properties

        public override ExpressionType Type
        {
            get { return ExpressionType.Integer; }
        }

        #endregion

        internal LengthExpression(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Guid id)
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
