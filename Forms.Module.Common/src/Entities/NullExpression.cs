/*
 * The null literal of the expression language, typed Null. Server evaluation returns null, and the
 * client expression is the text null. The node holds no data beyond the base's. The Accept
 * overloads pass this on so visitors and switches reach the NullExpression case.
 */
using Forms.Module.Common.Model;
using System;
using System.Collections.Generic;
using System.Text;

namespace Forms.Module.Common.Entities
{
    public sealed class NullExpression : Expression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // Identical on every call; context and model are ignored.
            return null;
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            builder.Append("null");
        }

        /// <summary>
        /// The type is fixed at Null, independent of where the literal is used.
        /// </summary>
        public override ExpressionType Type => ExpressionType.Null;

        internal NullExpression(Dictionary<Guid, Entity> entities, Guid id)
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
